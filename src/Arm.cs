/*
 * Weapon with damage 1 that looks up an Actor on its own object at Start; Attack() and Equip()
 * have empty bodies.
 */
using UnityEngine;

public class Arm : Weapon
{
    public Actor refActor;

    private void Start()
    {
        damage = 1;
        refActor = GetComponent<Actor>();
    }

    public void Attack()
    {
        
    }

    public void Equip()
    {
        
    }
}
