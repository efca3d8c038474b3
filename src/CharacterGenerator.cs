using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the day's queue of customers and walks the current one across the counter from right to
/// left.
/// </summary>
public class CharacterGenerator : MonoBehaviour
{
    public GameObject[] characterBases;

    public Queue<GameObject> currentLine;

    public int lineLength = 10;
    private const int RIGHT_EDGE = 15;
    private const int LEFT_EDGE = -15;

    public bool isMoving;
    public bool buttonPushed;

    private float time;

    //Variables for setting up the wave motion between the checkpoints.
    private float amplitudeY = 0.5f;
    private float omegaY = 5f;

    //Movement speed towards checkpoint.
    private float speedX = 0.15f;
    public bool hasCharacterStopped;

    public AudioClip RightSound;
    public AudioClip WrongSound;
    public AudioClip LoseSound;

    private Character _nextCharacter;
    private GameObject characterObject;

    // Start is called before the first frame update
    void Start()
    {
        // The line must exist first, because ItemGenerator reads currentLine to pick the items.
        GenerateLine(lineLength);

        GameObject.Find("ItemObject").GetComponent<ItemGenerator>().GenerateItems();
     }

    // Update is called once per frame
    public void Update()
    {

        if (isMoving)
        {
            MoveCharacter();
        }

        // MoveCharacter runs before this, so movement starts and stops one frame after
        // buttonPushed changes.
        if (buttonPushed)
        {
            isMoving = true;
        } 
        else
        {
            isMoving = false;
        }

        // The speech bubble shows only while the customer stands at the centre and is not moving.
        if (hasCharacterStopped && characterObject != null && !isMoving)
        {
            ShowDialogue(true);
        }
        else if(characterObject != null)
        {
            ShowDialogue(false);
        }
    }



    // will show & hide the speech bubble depending on bool
    public void ShowDialogue(bool doDisplay)
    {
        // assume characterObject is not null here
        foreach (Transform child in characterObject.transform)
        {
            child.gameObject.SetActive(doDisplay);
            if (doDisplay)
            {
                if(child.name == "Speech")
                {
                    child.GetComponent<TextDisplay>().EnableText(characterObject.GetComponent<Character>().characterName + ": \n" + characterObject.GetComponent<Character>().dialogueLine);
                }
            }
            else
            {
                if (child.name == "Speech")
                {
                    child.GetComponent<TextDisplay>().DisableText();
                }
            }
        }
    }

    public void MoveCharacter()
    {
        // Once past the left edge, the next customer spawns at this object's position. An empty
        // queue ends the day instead.
        if (characterObject.transform.position.x < LEFT_EDGE)
        {     
            if(currentLine.Count == 0)
            {
                Debug.Log("LINE ENDED");
                GameObject.Find("TimerObject").GetComponent<TimeScript>().EndDay();
            }
            else
            {
                ChangeCharacter(currentLine.Dequeue());
            }
            
        }

             time -= Time.deltaTime;

        //Calculates the new y coordinate for the character using a sine wave.
        float y = Mathf.Abs(amplitudeY * Mathf.Sin(omegaY * time)) + this.transform.position.y;

        // Sets the new proper X coordinate for the character.
        var newX = characterObject.transform.position.x - speedX;


        //This is mostly to account for floating-point accuracy where a value might be rounded up or down to the next or previous number.
        if (newX < 0.1f && newX > -0.1f && !hasCharacterStopped)
        {
            buttonPushed = false;
            hasCharacterStopped = true;
        }
        else if (newX < -0.1f)
        {
            hasCharacterStopped = false;
        }


        //Movement of the character is defined here.
        characterObject.transform.position = new Vector3(newX, y);
    }

    public GameObject ChooseCharacterBase()
    {
        // The int overload of Random.Range excludes the maximum, so the index is always valid.
        return characterBases[Random.Range(0, characterBases.Length)];
    }

    public GameObject ChooseCharacterBase(int index)
    {
        return characterBases[index];
    }

    public void GenerateLine(int lineLength)
    {
        currentLine = new Queue<GameObject>();

        // Shuffled indices keep any base from appearing twice. lineLength must not exceed
        // characterBases.Length, or numbers[i] runs out of range.
        int[] numbers = new int[characterBases.Length];

        for (int i = 0; i < characterBases.Length; i++)
        {
            numbers[i] = i;
        }

        for (int j = numbers.Length - 1; j >= 0; j--)
        {
            int ran = Random.Range(0, numbers.Length);
            int temp = numbers[ran];
            numbers[ran] = numbers[j];
            numbers[j] = temp;
          }


        for (int i = 0; i < lineLength; i++)
        {
            GameObject character = ChooseCharacterBase(numbers[i]);

            // Name and item are set on the array's object itself before it is queued, so later
            // instances carry these values.
            character.GetComponent<Character>().ChooseName();
            character.name = character.GetComponent<Character>().characterName;

            character.GetComponent<Character>().ChooseMissingItem();

            currentLine.Enqueue(character);
        }
    }

    public void ChangeCharacter(GameObject character)
    {
        Destroy(characterObject);
        // Parenting to the generator lets GiveButton and ShowDialogue find the customer as a
        // child.
        characterObject = Instantiate(character, transform.position, transform.rotation);
        characterObject.transform.SetParent(this.transform);
    }
}
