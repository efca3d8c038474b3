/*
 * Spawns the items for the current queue. GenerateItems destroys previously spawned items, reads
 * each queued Character's missingItem from the CharacterGenerator on PersonObject, and
 * instantiates matching prefabs scattered around its own position. It must run after GenerateLine
 * has filled the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerator : MonoBehaviour
{
    public GameObject[] itemList;
    public List<ItemType> selectedItemTypes;
    public List<GameObject> selectedItems;

    private Queue<GameObject> _currentLine;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GenerateItems()
    {

        foreach (GameObject itemObject in selectedItems)
        {
            Destroy(itemObject);
        }

        selectedItemTypes = new List<ItemType>();

        _currentLine = GameObject.Find("PersonObject").GetComponent<CharacterGenerator>().currentLine;

        foreach (GameObject person in _currentLine)
        {
            selectedItemTypes.Add(person.GetComponent<Character>().missingItem);
        }

        foreach (GameObject itemPrefab in itemList)
        {
            // A prefab is spawned once per matching queue entry, so two customers wanting the same
            // type get two copies.
            foreach(ItemType itemType in selectedItemTypes)
            {
                if(itemPrefab.GetComponent<Item>().type == itemType)
                {
                    GameObject itemToAdd = Instantiate(itemPrefab, transform.position + new Vector3(Random.Range(-9, 9), Random.Range(-0.25f, 0.25f)), transform.rotation);
                    itemToAdd.name = itemToAdd.name.Replace("(Clone)", "");
                    selectedItems.Add(itemToAdd);
                }
            }
        }
    }
}
