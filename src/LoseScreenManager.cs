/*
 * Shared by the lose-screen objects and behaves by object name: Score shows ScoreKeeper.correct,
 * quitB quits, and menuB resets both static counters before loading the title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoseScreenManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.name == "Score")
        {
            this.GetComponent<MeshRenderer>().sortingOrder = 10;

            this.GetComponent<TextMesh>().text = ScoreKeeper.correct.ToString();
        }
    }

    private void OnMouseDown()
    {

        if(this.name == "quitB")
        {
            Application.Quit();
            Debug.Log("QUIT");
        }
        else if (this.name == "menuB")
        {
            Debug.Log("TITLE SCREEN LOAD");
            // Static counters survive scene loads, so they are zeroed here for the next game.
            ScoreKeeper.strikes = 0;
            ScoreKeeper.correct = 0;
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
