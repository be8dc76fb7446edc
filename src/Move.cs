/*
 * Moves the player with two control sets, switched by IsSwimming. IsSwimming is set on entering a
 * "Water"-tagged trigger and cleared on leaving it. On land, the player walks forward or backward
 * at half speed and turns. Space jumps only when grounded, and A starts the spear attack. In
 * water, the swim animation plays and movement uses swimSpeed, with no jump or attack. Movement
 * keys are the configured strings passed to Input.GetKey. Animator bools track each state.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public Animator animations;
    private Rigidbody selfRigidbody;
    private CapsuleCollider playerCollider;
    public CapsuleCollider SpearHitBox;
    public LayerMask groundLayers;
    public float walkSpeed;
    public float turnSpeed;
    public float jumpSpeed;
    public float swimSpeed;
    public string inputFront;
    public string inputBack;
    public string inputLeft;
    public string inputRight;
    bool idle;
    bool canJump;
    bool IsSwimming;

    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
        selfRigidbody = GetComponent<Rigidbody>();
        playerCollider = gameObject.GetComponent<CapsuleCollider>();

        IsSwimming = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Water")
        {
            IsSwimming = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Water")
        {
            IsSwimming = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Tests for ground with a capsule from the collider's centre to 0.1 below its bottom, at
        // 90% of its radius, against groundLayers. Example: centre y 1, bottom y 0 and radius 0.5
        // give sphere centres at 1 and -0.1 with radius 0.45. That capsule reaches down to y
        // -0.55.
        bool IsGrounded()
        {
            return Physics.CheckCapsule(playerCollider.bounds.center,
            new Vector3(playerCollider.bounds.center.x,
            playerCollider.bounds.min.y - 0.1f,
            playerCollider.bounds.center.z), playerCollider.radius * .9f, groundLayers);
        }

        if (!IsSwimming)
        {
            animations.SetBool("Spear Idle", true);
            animations.SetBool("Swim 02", false);

            //déplacement du personnage
            if (Input.GetKey(inputFront))
            {
                transform.Translate(0, 0, walkSpeed * Time.deltaTime);
                animations.SetBool("Spear Run", true);

            }
            //déplacemnt arrière personnage
            else if (Input.GetKey(inputBack))
            {
                // Backward moves at half speed: walkSpeed 4 gives 2 units per second.
                transform.Translate(0, 0, -(walkSpeed/2) * Time.deltaTime);
                animations.SetBool("Spear Idle", false);
                animations.SetBool("Walk Backward", true);

                
            }

            else
            {
                // With no forward or back key, the bools return to idle. The turn block below runs
                // after this, so turning in place sets "Spear Run" true again.
                animations.SetBool("Walk Backward", false);
                animations.SetBool("Spear Run", false);
                animations.SetBool("Spear Idle", true);
            }

            //Tourner à droite
            if (Input.GetKey(inputRight))
            {
                transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
                animations.SetBool("Spear Run", true);
            }
            //Tourner à gauche
            else if (Input.GetKey(inputLeft))
            {
                transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
                animations.SetBool("Spear Run", true);
            }


            //Jump
            if (Input.GetKeyDown(KeyCode.Space) && IsGrounded())
            {
                // An impulse changes velocity by jumpSpeed divided by mass: mass 1 and jumpSpeed 5
                // give 5 units per second upward.
                selfRigidbody.AddForce(0, jumpSpeed, 0, ForceMode.Impulse);
               
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                animations.SetTrigger("Spear Melee Attack 02");
            }

            // The hitbox follows the animator state, so it is active only while the attack clip
            // plays, not when A is pressed.
            if (animations.GetCurrentAnimatorStateInfo(0).IsName("Spear Melee Attack 02"))
            {
                SpearHitBox.enabled = true;
            }
            else
            {
                SpearHitBox.enabled = false;
            }
        }

        else if (IsSwimming)
        {
            // Clearing the land bools lets the animator move to the swim state. The spear hitbox
            // is not touched in water, so it keeps its last state from land.
            animations.SetBool("Walk Backward", false);
            animations.SetBool("Spear Run", false);
            animations.SetBool("Spear Idle", false);
            animations.SetBool("Swim 02", true);

            if (Input.GetKey(inputFront))
            {
                transform.Translate(0, 0, swimSpeed * Time.deltaTime);
            }

            //déplacemnt arrière personnage
            else if (Input.GetKey(inputBack))
            {
                transform.Translate(0, 0, -(swimSpeed / 2) * Time.deltaTime);
            }

            //Tourner à droite
            if (Input.GetKey(inputRight))
            {
                transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
                
            }
            //Tourner à gauche
            else if (Input.GetKey(inputLeft))
            {
                transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
                
            }

            

        }
        


    }
}
