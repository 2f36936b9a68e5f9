/*
 * Player actor holding movement values and references to its Inventory, PlayerHealth and
 * PlayerStamina, which Start fetches from the same object. Speed 1.25 and jump force 2.5 are set
 * at Start and read through the getters, and TakeDamage lowers health and logs the result.
 */
using UnityEngine;

public class Player : Actor
{
    public Weapon refWeapon;

    public Inventory inventory;
    public PlayerHealth playerHealth;
    public PlayerStamina playerStamina;

    private float jumpForce;

    private float playerSpeed;

    void Start()
    {
        jumpForce = 2.5f;
        playerSpeed = 1.25f;

        // Other scripts reach the inventory and stats through these fields, so the fields are null
        // until Start has run.
        inventory = GetComponent<Inventory>();
        playerHealth = GetComponent<PlayerHealth>();
        playerStamina = GetComponent<PlayerStamina>();
    }

    void Update()
    {
        
    }
    private void EquipWeapon(Weapon weapon)
    {
        
    }

    private void UnequipWeapon(Weapon weapon)
    {
        
    }

    public void TakeDamage(int damage)
    {
        playerHealth.Decrease(damage);
        Debug.Log(playerHealth.health);
    }

    
    /*Getters & Setters for speed and jumpForce*/
    public float GetSpeed()
    {
        return playerSpeed;
    }
    private void SetSpeed(float value)
    {
        playerSpeed = value;
    }

    public float GetJumpForce()
    {
        return jumpForce;
    }
    private void SetJumpForce(int value)
    {
        jumpForce = value;
    }

    /*Getters & Setters for weapon*/
    public Weapon GetWeapon()
    {
        return refWeapon;
    }
    private void SetWeapon(Weapon weapon)
    {
        refWeapon = weapon;
    }
}
