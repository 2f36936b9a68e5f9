/*
 * Weapon with damage 2 that finds the Player on the Player-tagged object at Start; Attack() and
 * Equip() are empty.
 */
using UnityEngine;

public class FireAxe : Weapon
{
    public Player refPlayer;

    private void Start()
    {
        damage = 2;
        refPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    public void Attack()
    {
        
    }

    public void Equip()
    {
        
    }
}
