/*
 * Types a speech bubble's text one character at a time into a TextMesh. EnableText sets the
 * message and starts playback, which also plays the parent Character's vocal clip. DisableText
 * stops typing and clears the message. Line breaks are inserted after the first space found within
 * fixed character ranges.
 */
using UnityEngine;

public class TextDisplay : MonoBehaviour
{
    public string textToSay = "I will say things, and I will say things. I bet you didn't even realize that was possible!";
    int curChar = 0;

    bool doSpeech = false;

    TextMesh textbox;

    float timeSinceLastChar = 0;

    bool doText = false;

    public bool finishedText = false;

    bool linebreak = false;
    
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<MeshRenderer>().sortingOrder = 4;

        textbox = this.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Space) || doText)
        {
            if (!doSpeech && !finishedText)
            {
                doSpeech = true;
                textbox.text = "";
                curChar = 0;
                // This is set as soon as playback starts, so the message plays only once even
                // though doText stays true.
                finishedText = true;
                GameObject.Find("PersonObject").GetComponent<AudioSource>().PlayOneShot(GetComponentInParent<Character>().vocal);
            }
        }       
        
        //Letter scroll stuff
        timeSinceLastChar += Time.deltaTime;
        // At most one character is added per frame, so at 60 frames per second that is about 60
        // characters a second.
        if (timeSinceLastChar > 0.01f) //this is how fast it says what it says. Change it to your heart's content.
        {
            if (curChar < textToSay.Length && doSpeech)
            {
                textbox.text = textbox.text + (textToSay[curChar]);
                // At most one break is added before position 80, and one more within positions
                // 100–109, because linebreak is only cleared at position 79.
                if (linebreak == false && curChar >= 40 && curChar < 50 && textToSay[curChar] == ' ')
                {
                    textbox.text = textbox.text + "\n";
                    linebreak = true;
                }
                else if (linebreak == false && curChar >= 60 && curChar < 80 && textToSay[curChar] == ' ')
                {
                    textbox.text = textbox.text + "\n";
                    linebreak = true;
                }
                else if (linebreak == false && curChar >= 100 && curChar < 110 && textToSay[curChar] == ' ')
                {
                    textbox.text = textbox.text + "\n";
                    linebreak = true;
                }

                if(curChar == 79)
                {
                    linebreak = false;
                }

                curChar += 1;
            }
            else
            {
                doSpeech = false;
            }
            timeSinceLastChar = 0;
        }
    }

    public void EnableText(string msg)
    {

        doText = true;
        textToSay = msg;
    }

    public void DisableText()
    {
        doText = false;

        doSpeech = false;

        textToSay = "";
    }
}
