/*
 * Clicking this object's collider loads the scene named giris.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    public string giris;

    private void OnMouseDown()
    {
        SceneManager.LoadScene("giris");
    }
}
