/*
 * Holds an enemy's integer health with unclamped add, subtract, get and set methods.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int health;
    public int maxHealth;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Increase(int amount)
    {
        health += amount;
    }

    public void Decrease(int amount)
    {
        health -= amount;
    }

    public int GetHealth()
    {
        return health;
    }

    public void SetHealth(int amount)
    {
        health = amount;
    }
}
