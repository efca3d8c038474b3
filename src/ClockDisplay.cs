using UnityEngine;

public class ClockDisplay : MonoBehaviour
{
    public Sprite[] numbers;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Children named 1 to 4 show tens and units of minutes and seconds. Each value must be
    /// 0–99. For example, 1,30 shows sprites 0,1,3,0, so numbers needs ten entries.
    /// </summary>
    public void SetTime(int minutes, int seconds)
    {
        foreach (Transform child in this.transform)
        {

            if (child.name == "1")
            {
                child.GetComponent<SpriteRenderer>().sprite = numbers[minutes / 10];
            }
            else if (child.name == "2")
            {
                child.GetComponent<SpriteRenderer>().sprite = numbers[minutes % 10];
            }
            else if (child.name == "3")
            {
                child.GetComponent<SpriteRenderer>().sprite = numbers[seconds / 10];
            }
            else if (child.name == "4")
            {
                child.GetComponent<SpriteRenderer>().sprite = numbers[seconds % 10];
            }
        }
    }
}
