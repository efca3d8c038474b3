/*
 * Handles the give button. On a fresh mouse press it plays its sound and sets giveButtonPressed on
 * the Character currently under PersonObject, which that Character consumes in its own Update. The
 * sprite shows sprites[1] while held and sprites[0] otherwise.
 */
using UnityEngine;

public class GiveButton : MonoBehaviour
{

    public SpriteRenderer spriteRenderer;
    public Sprite[] sprites;

    bool pressed = false;

    CharacterGenerator generator;
    Character curCharacter;

    // Start is called before the first frame update
    void Start()
    {
        generator = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>();
        spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame because the character child is destroyed and replaced as the queue
        // advances.
        curCharacter = generator.GetComponentInChildren<Character>();

        if (pressed)
        {
            spriteRenderer.sprite = sprites[1];
        }
        else
        {
            spriteRenderer.sprite = sprites[0];
        }
    }

    private void OnMouseUp()
    {
        pressed = false;
    }

    private void OnMouseDown()
    {
        if (pressed == false)
        {
            Debug.Log("The Big green button was pushed");
            this.GetComponent<AudioSource>().Play();
            pressed = true;

            if (curCharacter != null)
            {
                curCharacter.giveButtonPressed = true;
            }
        }
      
    }
}
