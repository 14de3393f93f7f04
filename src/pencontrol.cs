/*
 * While the left button is held with the pen tool active, this places a dotPrefab copy at the
 * cursor every frame, so dragging draws a line of dots. Pressing on a ColorObject in pen mode
 * changes the dot colour.
 */
using UnityEngine;

public class pencontrol : MonoBehaviour
{
    public GameObject dotPrefab;
    private Color currentColor = Color.black;
    void Update()
    {
        // when player clicks the pen
        if (Input.GetMouseButton(0))
        {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = 0;

            if (paintgm.toolType == "pen")
            {
                GameObject newDot = Instantiate(dotPrefab, mousePos, Quaternion.identity);
                newDot.GetComponent<SpriteRenderer>().color = currentColor;
            }
        }

        // GetMouseButtonDown is true only on the frame of the press, unlike the held check above.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null && paintgm.toolType == "pen" && hit.collider.tag == "ColorObject")
            {
                currentColor = hit.collider.GetComponent<SpriteRenderer>().color;
            }
        }
    }

}
