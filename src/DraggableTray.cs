/*
 * Lets the player drag a tray vertically with the mouse. The tray follows the cursor, offset from
 * where it was grabbed, is pinned to x 0, and is kept within lowerLimit and upperLimit on y.
 */
using UnityEngine;

public class DraggableTray : MonoBehaviour
{
    public float upperLimit = 0.0f;
    public float lowerLimit = 0.0f;

    bool isHeld = false;
    Vector2 preGrabPos;
    Vector2 preGrabMouse;

    void Update()
    {
        if (isHeld)
        {
            transform.position = Vector2.MoveTowards(transform.position, preGrabPos + ((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - preGrabMouse), 0.8f);
            // MoveTowards works in 2D, so the assignment above sets z to 0; this line then moves x
            // to 0 and z to -1.
            transform.position += new Vector3(-transform.position.x, 0, -1);
        } 
        if(transform.position.y < lowerLimit)
        {
            transform.position = new Vector3(transform.position.x, lowerLimit, transform.position.z);
        }
        else if (transform.position.y > upperLimit)
        {
            transform.position = new Vector3(transform.position.x, upperLimit, transform.position.z);
        }
    }

    // when left-clicking, grab the item that's under your cursor;
    void OnMouseDown()
    {
        isHeld = true;
        preGrabPos = transform.position;
        preGrabMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseUp()
    {
        isHeld = false;
    }
}
