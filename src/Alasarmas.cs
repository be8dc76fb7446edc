/*
 * Drives a melee enemy that chases and attacks the player. While it is not attacking, each frame
 * it turns to face the player and walks forward until it is within 1 unit. A "Player"-tagged
 * collider entering its trigger sets the attack flag, which stops the chase, and fires the attack
 * trigger unless the animator is in "Defend". AttackIsFinished clears the flag so the chase can
 * resume. The sword hitbox is enabled only while the attack state is playing.
 */
using UnityEngine;

public class Alasarmas : MonoBehaviour
{
    public Animator animations;
    public CapsuleCollider SwordHitBox;
    public GameObject player;


    private bool attack;
    public float walkSpeed;
    // Start is called before the first frame update
    void Start()
    {
        attack = false;
        animations = GetComponent<Animator>();
    }

    void AttackIsFinished()
    {
        attack = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {   
            attack = true;
            animations.SetBool("Run", false);
            if (!(animations.GetCurrentAnimatorStateInfo(0).IsName("Defend")))
            {
                animations.SetTrigger("Melee Left Attack 01");
            }
        }
    } 

    // Update is called once per frame
    void Update()
    {
        if (!attack)
        {
            transform.LookAt(player.transform.position);
            // The 1-unit distance check keeps the enemy from walking into the player. "Run" is set
            // false only when the player enters the trigger.
            if ((player.transform.position - transform.position).magnitude > 1)
            {
                transform.position += transform.forward * walkSpeed * Time.deltaTime;
                animations.SetBool("Run", true);
            }
        }
        if (animations.GetCurrentAnimatorStateInfo(0).IsName("Melee Left Attack 01"))
        {
            SwordHitBox.enabled = true;
        }
        else
        {
            SwordHitBox.enabled = false;
        }
    }
}
