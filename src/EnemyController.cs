/*
 * Drives an enemy toward the object tagged Player along x and swings its weapon within 0.75 units.
 * Start caches the Enemy's weapon and the player's Rigidbody2D, so Enemy.refWeapon must already be
 * set. Each frame Walk moves at pace units per second, turns the sprite to face the player and
 * updates playerInRange. Update then runs one Attack coroutine at a time, which waits, calls
 * Weapon.Attack(true) and clears isAttacking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public float pace = 0.75f;
    private bool isWalking = true;
    public bool playerInRange;
    private bool isAttacking;
    public Weapon refWeapon;
    Rigidbody2D refTarget;
    public Enemy refEnemy;
    PlayerHealth playerHealth;

    // Start is called before the first frame update
    void Start()
    {
        refEnemy = GetComponent<Enemy>();
        refWeapon = refEnemy.GetWeapon();
        refTarget = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        Walk();

        // One attack at a time: the next starts only once this one has swung.
        if (playerInRange && !isAttacking)
        {
            isAttacking = true;
            StartCoroutine(Attack());
        }
    }
    private void Walk()
    {
        // Beyond 0.75 units the enemy steps toward the player on x only; equal x leaves it
        // standing still.
        if (Vector2.Distance(transform.position, refTarget.transform.position) > 0.75f)
        {
            if (transform.localPosition.x > refTarget.transform.localPosition.x)
            {
                playerInRange = false;
                transform.Translate(new Vector2(-pace * Time.deltaTime, 0));
                ChangeDirection(1);
            }
            if (transform.localPosition.x < refTarget.transform.localPosition.x)
            {
                playerInRange = false;
                transform.Translate(new Vector2(pace * Time.deltaTime, 0));
                ChangeDirection(-1);
            }
        }
        if (Vector2.Distance(transform.position, refTarget.transform.position) <= 0.75f)
            {
                playerInRange = true;
            }
    }
    private void ChangeDirection(int direction)
    {
        Vector3 localScale = transform.localScale;
        // Overwrites x scale with the direction, so moving left gives 1, moving right gives -1,
        // and any other x size is lost.
        localScale.x = direction;
        transform.localScale = localScale;  
    }

    void ToggleWalk()
    {
        isWalking = !isWalking;
    }

    IEnumerator Attack()
    {
        // Waits 1.125 seconds before swinging.
        yield return new WaitForSeconds(1.125f);
        refWeapon.Attack(true);
        isAttacking = false;
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
    }

}
