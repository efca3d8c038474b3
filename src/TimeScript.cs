using UnityEngine;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    /// <summary>
    /// One day lasts 90 seconds.
    /// </summary>
    private const int DAY_LENGTH = 90;

    public float Timer { get; set; }

    public int CurrentDay { get; set; }

    private bool isFadingToBlack;

    //this is used for some debugging at the end
    private System.DateTime _debugDateTime;

    private enum Days
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday
    }

    // Start is called before the first frame update
    void Start()
    {
        // Timer counts down in seconds of Time.deltaTime.
        this.Timer = DAY_LENGTH;
    }

    // Update is called once per frame
    void Update()
    {
        this.Timer -= Time.deltaTime;

        if (IsEndOfDay(Timer))
        {
            EndDay();
        }

        if (isFadingToBlack)
        {
            // A new fade coroutine starts every frame.
            StartCoroutine(GameObject.Find("FadeToBlackCanvas").GetComponent<FadeToBlack>().FadeBlackOutSquare(true, 5));
        }
        else
        {
            StartCoroutine(GameObject.Find("FadeToBlackCanvas").GetComponent<FadeToBlack>().FadeBlackOutSquare(false, 5));

        }


    }

    /*
     *  Returns a bool denoting if it is the end of the day (ie the timer has reached 0).
     *  This method also sets the clock display to the remaining time, counting
     *  down from the length of the day to 0. 
     */
    private bool IsEndOfDay(float timeToDisplay)
    {
        // For example, Timer 89.4 becomes 90.4 and shows 01:30.
        timeToDisplay += 1; //this places time at the full length, not one second under

        int minutes = Mathf.FloorToInt(timeToDisplay / 60); 
        int seconds = Mathf.FloorToInt(timeToDisplay % 60);

        GameObject.Find("clock").GetComponent<ClockDisplay>().SetTime(minutes, seconds);

        // True once Timer falls below 0, where the shifted value is under 1 and shows 00:00.
        if(minutes <= 0 && seconds <= 0)
        {
            return true;
        }

        return false;

    }

    public void EndDay()
    {
        GameObject blackOutSquare = GameObject.Find("FadeToBlackCanvas").GetComponent<FadeToBlack>().blackOutSquare;

        Color objectColor = blackOutSquare.GetComponent<Image>().color;
        float fadeAmount;

        int fadeSpeed = 100;

        // With no yield, this whole loop runs inside one frame before anything renders.
        while (GameObject.Find("FadeToBlackCanvas").GetComponent<FadeToBlack>().blackOutSquare.GetComponent<Image>().color.a < 1)
        {
            fadeAmount = objectColor.a + (fadeSpeed * Time.deltaTime);

            objectColor = new Color(objectColor.r, objectColor.g, objectColor.b, fadeAmount);
            blackOutSquare.GetComponent<Image>().color = objectColor;
        }

        Timer = DAY_LENGTH;

        _debugDateTime = System.DateTime.Now;
        Debug.Log("day ended at Hour:Minute:Second => " + _debugDateTime.ToString("HH:mm:ss"));
        Debug.Log("It's the end of day");
        CurrentDay++;


        // CurrentDay passes 4 after five days.
        if (CurrentDay > 4)
        {
            Debug.Log("Game over");
        }

        // The line is rebuilt before items, since GenerateItems reads currentLine.
        GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().GenerateLine(GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().lineLength);

        GameObject.Find("ItemObject").GetComponent<ItemGenerator>().GenerateItems();


        fadeAmount = objectColor.a - (fadeSpeed * Time.deltaTime);


        objectColor = new Color(objectColor.r, objectColor.g, objectColor.b, fadeAmount);
        blackOutSquare.GetComponent<Image>().color = objectColor;

    }

}
