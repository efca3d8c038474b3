/*
 * Draggable item that the player can drop into a tray or onto the character's collector slot.
 * While held or in a tray it draws above other sprites at z -2. Its children, including a name tag
 * showing the object's name, are shown only while it is held. Trigger callbacks parent it to a
 * tray it is held over, and record it in an ItemCollector's slotItem when it is released there;
 * Character reads that slot to judge the give.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public ItemType type;

    bool isHeld = false;
    Vector2 preGrabPos;
    Vector2 preGrabMouse;

    bool isInTray = false;

    void Update()
    {
        if (isHeld)
        {
            // The step limit of 0.8 world units per frame makes a fast drag trail the cursor
            // instead of jumping to it.
            transform.position = Vector2.MoveTowards(transform.position, preGrabPos + ((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - preGrabMouse), 0.8f);
        } 

        if(isInTray || isHeld)
        {
            // In the tray or while held, the item draws on top at z -2. Otherwise it returns to order
            // 0 and z 0.
            this.GetComponent<SpriteRenderer>().sortingOrder = 2;

            transform.position = new Vector3(transform.position.x, transform.position.y, -2);
        }
        else
        {
            this.GetComponent<SpriteRenderer>().sortingOrder = 0;
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }

        foreach (Transform child in this.transform)
        {
            if (child.name == "Nametag" )
            {
                child.GetComponent<TextMesh>().text = this.name;

                child.GetComponent<MeshRenderer>().sortingOrder = 5;
            }

            if (isHeld)
            {
                child.gameObject.SetActive(true);

            }
            else
            {
                child.gameObject.SetActive(false);
            }

        }
    } 

    // when left-clicking, grab the item that's under your cursor;
    void OnMouseDown()
    {
        isHeld = true;
        preGrabPos = transform.position;
        preGrabMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);


        this.GetComponent<SpriteRenderer>().sortingOrder = 2;

        transform.position = new Vector3(transform.position.x, transform.position.y, -2);
    }

    void OnMouseUp()
    {
        isHeld = false;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tray" && isHeld)
        {
            // Parenting to the tray makes the item move with the tray when the tray is dragged.
            transform.SetParent(col.gameObject.transform);
            isInTray = true;
        }
        
        if (isHeld == false && col.gameObject.name == "ItemCollector")
        {

            // This runs on every physics step while the item rests on the collector, so the item
            // snaps to the collector's position.
            this.transform.position = col.transform.position;

            col.gameObject.GetComponent<ItemCollector>().slotItem = this.gameObject;

        }
        
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tray" && isHeld)
        {
            transform.SetParent(null);

            isInTray = false;

        }

        if (isHeld && col.gameObject.name == "ItemCollector")
        {
            // Lifting the item off clears the slot, so Character stops treating it as offered.
            col.gameObject.GetComponent<ItemCollector>().slotItem = null;
        }
    }
}
