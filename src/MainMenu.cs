using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Colliders are assigned in the inspector. No behaviour is defined here.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public BoxCollider2D playBox;
    public BoxCollider2D quitBox;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
