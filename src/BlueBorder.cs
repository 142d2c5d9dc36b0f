/*
 * Scrolls the main camera up or down while the pointer rests on one of two edge sprites. Each
 * border's sprite stays hidden until it is hovered. On every hovered frame the camera, this border
 * and OtherBlueBorder all move 0.05 units together, so both borders keep their place in the view.
 * When the camera passes MaxChange, scrolling stops and both sprites hide.
 */
using UnityEngine;
using System.Collections;

public class BlueBorder : MonoBehaviour
{   

    #region Upper Blue Border
    /// <summary>
    /// True scrolls up with MaxChange as the upper limit; false scrolls down with MaxChange as the
    /// lower limit.
    /// </summary>
    public bool Positive;
    public float MaxChange;
      
    public Transform OtherBlueBorder;

    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }


    void OnMouseEnter()
    {
       GetComponent<SpriteRenderer>().enabled = true;
    }

    void OnMouseExit()
    {
      GetComponent<SpriteRenderer>().enabled = false;
    }

    IEnumerator OnMouseOver()
    {
        if (Positive)
        {        
            // The limit is checked before each step, so the camera can end up to 0.05 past it:
            // with MaxChange 1.38 and the camera at 1.36, one step reaches 1.41 and the next frame
            // hides the sprites.
            if (Camera.main.transform.position.y <= MaxChange)
            {
                Camera.main.transform.position = new Vector3
                    (Camera.main.transform.position.x, Camera.main.transform.position.y + 0.05f, Camera.main.transform.position.z);
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
                OtherBlueBorder.position = new Vector3(OtherBlueBorder.position.x, OtherBlueBorder.position.y + 0.05f, OtherBlueBorder.position.z);

                yield return null;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = false;
                OtherBlueBorder.GetComponent<SpriteRenderer>().enabled = false;

            }
        }
        else
        {
            if (Camera.main.transform.position.y >= MaxChange)
            {
                Camera.main.transform.position = new Vector3
                    (Camera.main.transform.position.x, Camera.main.transform.position.y - 0.05f, Camera.main.transform.position.z);
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.05f, transform.position.z);
                OtherBlueBorder.position = new Vector3(OtherBlueBorder.position.x, OtherBlueBorder.position.y - 0.05f, OtherBlueBorder.position.z);

                yield return null;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = false;
                OtherBlueBorder.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }

    #endregion
}
