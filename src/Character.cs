/*
 * Models one customer. ChooseName and ChooseMissingItem pick a random name and wanted item, and
 * the same index also picks the dialogue line. Each frame Update copies the item held in a child
 * ItemCollector slot. When another component sets giveButtonPressed, the slot is checked against
 * missingItem once: a match adds to ScoreKeeper.correct, destroys the item and presses NextButton,
 * while a mismatch adds a strike. The flag is then cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character : MonoBehaviour
{
    public string characterName = "Person";
    public CharacterType type;

    public ItemType[] potentialItems;
    public ItemType missingItem;
    public string[] potentialNames;
    public string[] dialogueLines;
    public string dialogueLine;
    public AudioClip vocal;
    GameObject currentItem;

    public bool giveButtonPressed;

    AudioClip rightSound;
    AudioClip wrongSound;
    AudioClip loseSound;

    // Start is called before the first frame update
    public void Start()
    {
        this.GetComponent<SpriteRenderer>().sortingOrder = -2;
        rightSound = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().RightSound;
        wrongSound = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().WrongSound;
        loseSound = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().LoseSound;
    }


    public void ChooseName()
    {
        characterName = potentialNames[Random.Range(0, potentialNames.Length)];
    }

    public void ChooseMissingItem()
    {
        // One index drives both arrays, so dialogueLines must be at least as long as
        // potentialItems. Integer Random.Range excludes its upper bound, so with 3 items the index
        // is 0, 1 or 2.
        int randomIndex = Random.Range(0, potentialItems.Length);
        missingItem = potentialItems[randomIndex];
        dialogueLine = dialogueLines[randomIndex];
    }

    // Update is called once per frame
    public void Update()
    {
        if (GetComponentInChildren<ItemCollector>() != null)
        {
            currentItem = GetComponentInChildren<ItemCollector>().slotItem;
        }

        // get selected item that is held where it is held
        // the character will take that item as long as it's the right one
        if (giveButtonPressed)
        {
            
            if (currentItem == null)
            {
                Debug.Log("NO ITEM");
            }
            else if (currentItem.GetComponent<Item>().type == missingItem)
            {
                Debug.Log("GOT NEEDED ITEM");

                ScoreKeeper.correct++;

                GameObject.Find("PersonObject").GetComponent<AudioSource>().PlayOneShot(rightSound);

                Destroy(currentItem);

                GameObject.Find("NextButton").GetComponent<NextButton>().Press();

            }
            else
            {
                Debug.Log("GOT BAD ITEM");

                ScoreKeeper.strikes++;

                // Strikes 1 to 3 play wrongSound; the fourth and any later strike play loseSound,
                // which matches ScoreKeeper showing the lose screen at 4.
                if(ScoreKeeper.strikes < 4)
                {
                    GameObject.Find("PersonObject").GetComponent<AudioSource>().PlayOneShot(wrongSound);
                }
                else
                {
                    GameObject.Find("PersonObject").GetComponent<AudioSource>().PlayOneShot(loseSound);
                }

            }

            // Clearing the flag makes each press judge the slot only once.
            giveButtonPressed = false;
        }
    }
}
