/*
 * Public method NewGameSahnesi loads the scene named new game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Continue : MonoBehaviour
{
    public void NewGameSahnesi()
    {
        SceneManager.LoadScene("new game");
    }



}
