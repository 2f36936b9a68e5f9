/*
 * Enemy actor whose TakeDamage subtracts straight from its EnemyHealth, and which destroys its
 * object 0.6 seconds after health reaches 0 or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : Actor
{
    public bool isDead;
    public EnemyHealth refHealth;
    public Weapon refWeapon;
    public EnemyController refController;


    private void Start()
    {
        isDead = false;
        refHealth = GetComponent<EnemyHealth>();
        refRigidbody = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {

        // Checked each frame, so while dead, Update starts another Die coroutine each frame until
        // the first destroy takes effect.
        isDead = CheckIfDead();

        if (isDead)
        {
            StartCoroutine(Die());
        }
    }

    public void TakeDamage(int damage)
    {
        refHealth.health -= damage;
    }

    public bool CheckIfDead()
    {
        if (refHealth.health <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    IEnumerator Die()
    {
        yield return new WaitForSeconds(0.6f);
        Destroy(this.gameObject);
    }

    public Weapon GetWeapon()
    {
        return refWeapon;
    }
    private void SetWeapon(Weapon weapon)
    {
        refWeapon = weapon;
    }
}
