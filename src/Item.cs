using UnityEngine;
using UnityEngine.EventSystems;

public class Item : MonoBehaviour
{
    // Start is called before the first frame update
    // Used to reference the player later in our existing scene.
    Player refPlayer;

    public GameObject itemButton;
    
    void Start()
    {
        refPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }
    
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Takes the first free slot; if all are full the pickup stays in the world.
            for (int i = 0; i < refPlayer.inventory.slots.Length; i++)
            {
                if (refPlayer.inventory.isFull[i] == false)
                {
                    // itemButton is the prefab placed in the slot, not this pickup object.
                    refPlayer.inventory.AddItem(itemButton, i);
                    //Destroy the object when picked up:
                    Destroy(gameObject);
                    break;
                }
            }
        }
    }
}
