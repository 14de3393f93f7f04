/*
 * While the left button is held and the shared tool is bucket, this places a copy of panel at the
 * cursor every frame, tinted with currentColor. Clicking a ColorObject changes the colour of later
 * copies, whatever the current tool is.
 */
using UnityEngine;

public class bucketcontrol : MonoBehaviour
{
    public GameObject panel;
    private Color currentColor = Color.white;

    void Update()
    {
                // when player clicks the paintcan
        if (Input.GetMouseButton(0) )
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // ScreenToWorldPoint keeps the camera's depth, so z is reset to put copies on the
            // drawing plane.
            mousePos.z = 0;

            if (paintgm.toolType == "bucket")
            {
                GameObject newpanel = Instantiate(panel, mousePos, Quaternion.identity);
                newpanel.GetComponent<SpriteRenderer>().color = currentColor;
            }

            // check for touch to other bucket
            if (Input.GetMouseButton(0) )
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null && hit.collider.tag == "ColorObject")
                {
                    // chage the paintcan color
                    panel.GetComponent<SpriteRenderer>().color = hit.collider.GetComponent<SpriteRenderer>().color;
                    // The colour pick runs after the spawn, so a new colour only shows on copies
                    // from the next frame.
                    currentColor = panel.GetComponent<SpriteRenderer>().color;
                }
            }
        }
    }
}
