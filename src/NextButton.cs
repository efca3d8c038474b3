/*
 * Advances the queue when clicked, or when Character calls Press after a correct give. The sprite
 * mirrors generator.buttonPushed, which CharacterGenerator clears when the walking character stops
 * at the centre.
 */
using UnityEngine;

public class NextButton : MonoBehaviour
{
    bool _isPressed;

    public SpriteRenderer spriteRenderer;
    public Sprite[] sprites;

    bool pressed = false;
    CharacterGenerator generator;

    // Start is called before the first frame update
    void Start()
    {
        generator = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>();
        spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
    }

    public void Press()
    {
        if (pressed == false)
        {
            this.GetComponent<AudioSource>().Play();

            // If a character is standing at the centre, it just walks off. Otherwise the next
            // queued character is spawned first, so Dequeue needs a non-empty queue.
            if (generator.hasCharacterStopped)
            {
                generator.buttonPushed = true;
            }
            else
            {
                generator.ChangeCharacter(generator.currentLine.Dequeue());

                generator.buttonPushed = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        pressed = generator.buttonPushed;

        if (pressed)
        {
            spriteRenderer.sprite = sprites[1];
        }
        else
        {
            spriteRenderer.sprite = sprites[0];
        }

    }


    private void OnMouseDown()
    {
        Press();
    }


}
