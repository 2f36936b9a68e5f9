/*
 * One inventory slot whose child objects are its items: a left click sends Use to each child and a
 * right click destroys them. Each frame an empty slot clears its flag in the player's
 * Inventory.isFull at inventoryPosition.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InventorySlot : MonoBehaviour, IPointerClickHandler
{
    Player refPlayer;
    public int inventoryPosition;
    
    // Start is called before the first frame update
    public void Start()
    {
        refPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public void Update()
    {
        if (transform.childCount <= 0)
        {
            refPlayer.inventory.isFull[inventoryPosition] = false;
        }
    }
    public void Use()
    {
        // Each item uses itself and then destroys itself, which frees the slot.
        foreach (Transform child in transform)
        {
            child.SendMessage("Use");
        }
    }

    public void Remove()
    {
        foreach (Transform child in transform)
        {
            // Destroy takes effect at the end of the frame, so the child count drops later and
            // Update clears the flag then.
            Destroy(child.gameObject);
            Debug.Log("Item removed.");
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            Use();
        }

        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Remove();
        }
    }
}
