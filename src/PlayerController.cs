using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    //Get references for the groundpoint(character's ground coordinates)
    public LayerMask ground;
    public Transform groundPoint;

    //Create some toggles for walking, jumping, being grounded, sprinting.
    private bool isWalking;
    private bool isJumping;
    private bool isGrounded;
    private bool isSprinting;
    private bool isAttacking;
    private bool attackPressed;
    //Create instantiations of our players and weapons from their scripts.

    [SerializeField] private Player refPlayer;
    [SerializeField] private Weapon refWeapon;

    /// <summary>
    /// Player.refWeapon must already be set in the inspector, because it is read here in Awake.
    /// </summary>
    private void Awake()
    {
        refPlayer = GetComponent<Player>();

        refWeapon = refPlayer.GetWeapon();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Key-down holds for one frame, which may run no fixed step or several, so the press is
        // kept until the next fixed step takes it. No step runs while paused, so none is kept then.
        if (Input.GetKeyDown(KeyCode.Space) && Time.timeScale > 0)
        {
            attackPressed = true;
        }
    }

    /// <summary>
    /// CheckIfGrounded runs before Jump so the jump uses this step's ground state.
    /// </summary>
    private void FixedUpdate()
    {
        //Always check if player is grounded.
        CheckIfGrounded();
        Jump();
        Walk();
        // Sprint runs after Walk so its doubled velocity replaces the walk velocity in the same
        // step.
        Sprint();
        Attack();
        // Recharge runs after the movement steps so it sees the velocity they just set.
        RechargeStamina();
        LoadMainMenu();
        Exit();
    }

    private void Attack()
    {
        // Every call sends the state, so the swing flag is cleared on any step without a fresh
        // press.
        if (attackPressed)
        {
            attackPressed = false;
            isAttacking = true;
            refWeapon.Attack(isAttacking);
        }
        else
        {
            isAttacking = false;
            refWeapon.Attack(isAttacking);
        }
    }

    /*This checks for input modifications through the keyboard.*/
    private void Walk()
    {
        // GetAxisRaw gives -1, 0 or 1 for keys, with no smoothing.
        float moveSpeed = Input.GetAxisRaw("Horizontal");

        if (moveSpeed > 0f)
        {
            refPlayer.refRigidbody.velocity = new Vector2(refPlayer.GetSpeed(), refPlayer.refRigidbody.velocity.y);
            // Moving right sets scale x to -1 and moving left sets it to 1.
            ChangeDirection(-1);
        }
        if (moveSpeed < 0f)
        {
            refPlayer.refRigidbody.velocity = new Vector2(-refPlayer.GetSpeed(), refPlayer.refRigidbody.velocity.y);
            ChangeDirection(1);
        }
        if (moveSpeed == 0f)
        {
            // No input stops horizontal motion at once while keeping vertical velocity.
            refPlayer.refRigidbody.velocity = new Vector2(0, refPlayer.refRigidbody.velocity.y);
        }
    }

    /*This checks for jumps and ensures the player is grounded beforehand:*/
    private void Jump()
    {
        if (isGrounded)
        {
            // GetKey repeats while held, so each grounded step with the key down resets the upward
            // velocity.
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                isJumping = true;
                refPlayer.refRigidbody.velocity = new Vector2(refPlayer.refRigidbody.velocity.x, refPlayer.GetJumpForce());
                // In FixedUpdate deltaTime is the fixed step; at 0.02 s this costs 1.2 stamina per
                // step.
                refPlayer.playerStamina.Decrease(Time.deltaTime * 60);
            }
        }
    }

    private void Sprint()
    {
        float speed = Input.GetAxisRaw("Horizontal");

        // Stamina only needs to be above 0 to start, and Decrease does not clamp, so it can end
        // below zero.
        if (Input.GetKey(KeyCode.LeftShift) && refPlayer.playerStamina.GetStamina() > 0)
        {
            if (speed > 0)
            {
                refPlayer.refRigidbody.velocity = new Vector2(refPlayer.GetSpeed() * 2, refPlayer.refRigidbody.velocity.y);
                // 10 stamina per second, or 0.2 per 0.02 s step.
                refPlayer.playerStamina.Decrease(Time.deltaTime * 10);
                ChangeDirection(-1);
            }
            if (speed < 0)
            {
                refPlayer.refRigidbody.velocity = new Vector2(-refPlayer.GetSpeed() * 2, refPlayer.refRigidbody.velocity.y);
                refPlayer.playerStamina.Decrease(Time.deltaTime * 10);
                ChangeDirection(1);
            }
            if (speed == 0)
            {
                refPlayer.refRigidbody.velocity = new Vector2(0, refPlayer.refRigidbody.velocity.y);
            }
        }
    }

    /**Creates a linear function recharge the players stamina.*/
    protected void RechargeStamina()
    {
        if (refPlayer.refRigidbody.velocity.x <= refPlayer.GetSpeed() && refPlayer.refRigidbody.velocity.x >= -refPlayer.GetSpeed() && refPlayer.refRigidbody.velocity.y <= 0)
        {
            // 5 stamina per second, so refilling from 0 to 100 takes 20 seconds.
            refPlayer.playerStamina.Increase(Time.deltaTime * 5);
        }
    }

    /*We found that in Unity, changing the velocity vector instead of its coefficients for horizontal and vertical movement
   does not affect the components of the vector, but rather, creates a velocity vector built on top of the previous velocity
   vector. What this causes is the possibility of the object rapidly increasing its movement in any possible DIRECTION at all. 
   By only accounting for one component of the vector, horizontal or vertical, the other remains unchanged and remains constant
   throughout the method.*/

    //Helper method, separate in case of later implementations.
    private void ChangeDirection(int direction)
    {
        Vector3 localScale = transform.localScale;
        localScale.x = direction;
        transform.localScale = localScale;
    }

    /*This checks to see if the player is touching the ground. If they are NOT touching ground, they are nota able to jump.*/
    public void CheckIfGrounded()
    {
        // Only colliders on the ground layers within 0.1 units below groundPoint count.
        isGrounded = Physics2D.Raycast(groundPoint.position, Vector2.down, 0.1f, ground);

        if (isGrounded)
        {
            if (isJumping)
            {
                isJumping = false;
            }
        }
    }

    public Player GetPlayer()
    {
        return refPlayer;
    }

    public void Exit()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
    }

    public void LoadMainMenu()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            // The name must match a scene in the build settings.
            SceneManager.LoadScene("Main Menu #1");
        }
    }
}
