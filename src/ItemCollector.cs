using UnityEngine;

/// <summary>
/// Holds the item currently on the counter. Item sets and clears it.
/// </summary>
public class ItemCollector : MonoBehaviour
{
    public GameObject slotItem;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
