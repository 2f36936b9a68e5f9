using UnityEngine;

public class GreenApple : MonoBehaviour
{
    public Player refPlayer;

    // Start is called before the first frame update
    private void Start()
    {
        refPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public void Use()
    {
        // 100 / 8 = 12.5, which is one stamina section.
        refPlayer.playerStamina.Increase(100f/8);
        Destroy(this.gameObject);
    }
}
