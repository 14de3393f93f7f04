/*
 * While the left button is held with the stamp tool active, this spawns a stampPrefab copy at the
 * cursor every frame in currentColor, which starts as black.
 */
using UnityEngine;

public class stampcontrol : MonoBehaviour
{
    public GameObject stampPrefab;
    private Color currentColor = Color.black;

    void Update()
    {
        // when player clicks the stamp
        if (Input.GetMouseButton(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = 0;

            if (paintgm.toolType == "stamp")
            {
                GameObject newstamp = Instantiate(stampPrefab, mousePos, Quaternion.identity);
                newstamp.GetComponent<SpriteRenderer>().color = currentColor;
            }
        }

        
        // This check runs on every held frame under any tool, so dragging across a ColorObject
        // keeps updating the stamp colour.
        if (Input.GetMouseButton (0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && hit.collider.tag == "ColorObject")
            {
                currentColor = hit.collider.GetComponent<SpriteRenderer>().color;
            }
        }
        
    }

   
}
