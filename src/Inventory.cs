using UnityEngine;

public class Inventory : MonoBehaviour
{
    public bool[] isFull;
    public bool inventoryDisplayed;

    public GameObject[] slots;

    // Start is called before the first frame update
    void Start()
    {
        //Empty out the inventory upon start:
        for(int i = 0; i < isFull.Length; i++)
        {
            isFull[i] = false;
        }

        CloseInventory();
        inventoryDisplayed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            inventoryDisplayed = !inventoryDisplayed;
            if(inventoryDisplayed == true)
            {
                DisplayInventory();
                Time.timeScale = 0f;
            }
            else
            {
                CloseInventory();
                Time.timeScale = 1f;
            }
        }
    }

    public void AddItem(GameObject item, int slot)
    {
        isFull[slot] = true;
        // Passing false positions the copy relative to the slot instead of keeping the prefab's
        // world position.
        Instantiate(item, slots[slot].transform, false);
    }

    public void RemoveItem(GameObject item, int slot)
    {
        isFull[slot] = false;
        slots[slot].GetComponent<InventorySlot>().Remove();
    }

    public void Clear()
    {
        // Indexes isFull by slot, so isFull must be at least as long as slots.
        for (int i = 0; i < slots.Length; i++)
        {
            isFull[i] = false;
            slots[i].GetComponent<InventorySlot>().Remove();
        }
    }

    public void DisplayInventory()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void CloseInventory()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
