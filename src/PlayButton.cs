using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnMouseDown()
    {
        // The scene name must match a scene in the build settings.
        SceneManager.LoadScene("SampleScene");
    }
}
