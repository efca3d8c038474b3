/*
 * Holds the game-wide score in static counters. Each frame it shows children strike1 to strike3 as
 * strikes reach 1 to 3, and at 4 strikes it spawns loseScreen once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreKeeper : MonoBehaviour
{
    public static int strikes = 0;
    public static int correct = 0;

    public GameObject loseScreen;
    private bool lost = false;

    // Update is called once per frame
    void Update()
    {
        foreach(Transform child in this.transform)
        {
            if (child.name == "strike1" && strikes >= 1)
            {
                child.gameObject.SetActive(true);
            }
            else if (child.name == "strike2" && strikes >= 2)
            {
                child.gameObject.SetActive(true);
            }
            else if (child.name == "strike3" && strikes >= 3)
            {
                child.gameObject.SetActive(true);
            }
        }

        if(strikes >= 4)
        {
            Debug.Log("END GAME");

            if (lost == false)
            {
                Instantiate(loseScreen, this.transform.position, this.transform.rotation);
                // The lost flag stops the lose screen from being spawned again on later frames
                // while strikes stay at 4 or more.
                lost = true;
            }
        }
    }
}
