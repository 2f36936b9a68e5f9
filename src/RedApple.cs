using UnityEngine;

public class RedApple : MonoBehaviour
{
    public Player refPlayer;
    // Start is called before the first frame update
    private void Start()
    {
        refPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public void Use()
    {
        // Adds one heart; PlayerHealth clamps back to maxHearts on its next Update.
        refPlayer.playerHealth.Increase(1);
        Destroy(this.gameObject);
    }
}
