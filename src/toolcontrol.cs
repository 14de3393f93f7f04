/*
 * This sits on tool and colour objects, and OnMouseDown sets the shared tool name from the clicked
 * object's name. In Update, only the object named ereaser spawns white ereaserPrefab copies, and
 * only while that tool is active and the button is held.
 */
using UnityEngine;

public class toolcontrol : MonoBehaviour
{
   public GameObject ereaserPrefab;
   private Color currentColor = Color.white;

    void Update()
   {
        // when player clicks the ereaser
       if (Input.GetMouseButton(0))
       {
           Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
           mousePos.z = 0;

           // The name check stops other objects that share this script from spawning copies of
           // their own.
           if(paintgm.toolType == "ereaser" && gameObject.name == "ereaser")
           {
               GameObject newErease = Instantiate(ereaserPrefab, mousePos, Quaternion.identity);
               newErease.GetComponent<SpriteRenderer>().color = currentColor;
           }
       }
   }

   /// <summary>
   /// An object whose name matches none of the cases leaves toolType as it was.
   /// </summary>
   private void OnMouseDown()
   {
        // Determine the paint tool by cube name
        if (gameObject.name == "ereaser")
        {
            paintgm.toolType = "ereaser";
        }
        else if (gameObject.name == "pen")
        {
            paintgm.toolType = "pen";
        }
        else if (gameObject.name == "red")
        {
            paintgm.toolType = "red";
        }
         else if (gameObject.name == "blue")
        {
            paintgm.toolType = "blue";
        }  
        else if (gameObject.name == "green")
        {
            paintgm.toolType = "green";
        }  
        else if (gameObject.name == "yellow")
        {
            paintgm.toolType = "yellow";
        }
        else if (gameObject.name == "bucket")
        {
            paintgm.toolType = "bucket";
        }  
        else if (gameObject.name == "stamp")
        {
            paintgm.toolType = "stamp";
        } 

   }
}
