/*
 * Base weapon whose trigger collider deals damage only while isTriggered is set, and Attack(bool)
 * sets that flag together with the animator's Swinging bool. Hitting a Player-tagged collider
 * lowers its health, turns the weapon collider off and invokes ToggleCollider to turn it back on.
 * An Enemy-tagged collider loses health on each enter and stay callback with no pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public int damage = 1;
    public Animator anim;
    public bool isTriggered;
    public CircleCollider2D weaponCollider;

    // Start is called before the first frame update
    void Start()
    {
        // Attack drives anim, so the object needs an Animator before the first attack.
        anim = GetComponent<Animator>();
        weaponCollider = GetComponent<CircleCollider2D>();
    }
    public void Attack(bool attacking)
        {
            if (attacking)
            {
                isTriggered = true;
                anim.SetBool("Swinging", true);
            }
            else
            {
                isTriggered = false;
                anim.SetBool("Swinging", false);
            }
        }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player" && isTriggered)
        {
            coll.GetComponent<PlayerHealth>().Decrease(damage);
            weaponCollider.enabled = false;
            // Disabling the collider stops further stay callbacks until the toggle a second later;
            // the stay path waits 4 seconds instead.
            Invoke("ToggleCollider", 1f);
        }

        if(coll.gameObject.tag == "Enemy" && isTriggered)
        {
            coll.GetComponent<EnemyHealth>().Decrease(damage);
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player" && isTriggered)
        {
            coll.GetComponent<PlayerHealth>().Decrease(damage);
            weaponCollider.enabled = false;
            Invoke("ToggleCollider", 4f);
        }

        if (coll.gameObject.tag == "Enemy" && isTriggered)
        {
            coll.GetComponent<EnemyHealth>().Decrease(damage);
        }
    }

    void ToggleCollider()
    {
        weaponCollider.enabled = !weaponCollider.enabled;
    }

    void DisableCollider()
    {

    }

    /*Setting/getting for our weapons.*/
    public int GetDamage()
    {
        return damage;
    }
    private void SetDamage(int amount)
    {
        damage = amount;
    }

    private void ResetDamage()
    {
        damage = 1;
    }
    
    IEnumerator AttackPlayer(Collider2D coll)
    {
        Debug.Log("Coroutine beginning.");
        // Subtracts damage once per second for as long as the coroutine runs.
        while (true)
        {
            coll.GetComponent<PlayerHealth>().Decrease(damage);
            yield return new WaitForSeconds(1f);
        }
    }
}
