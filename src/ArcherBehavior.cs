/*
 * Drives a ranged enemy that faces the player and shoots on a 5-second cycle. The cooldown falls
 * by frame time. Once under 0.4 s, the shoot trigger is set. Once below 0, the trigger is reset,
 * the cooldown restarts at 5 and an arrow spawns 0.5 units above the archer, unless the archer is
 * in its "Die" state. A "Weapon"-tagged trigger starts the death animation.
 */
using UnityEngine;

public class ArcherBehavior : MonoBehaviour
{
    public GameObject player;
    public GameObject arrow;
    public Animator animations;

    private float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
        cooldown = 5;
    }

    void Disappear()
    {
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Weapon")
        {
            animations.SetTrigger("Die");
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player.transform);
        cooldown = cooldown - Time.deltaTime;

        // This is set on every frame of the last 0.4 s, so the shoot animation leads into the
        // arrow spawn at zero.
        if(cooldown < 0.4)
        {
            animations.SetTrigger("Longbow Shoot Attack 01");
        }

        if(cooldown < 0)
        {
            animations.ResetTrigger("Longbow Shoot Attack 01");

            cooldown = 5;

            if (!(animations.GetCurrentAnimatorStateInfo(0).IsName("Die")))
            {
                Instantiate(arrow, transform.position + new Vector3(0, 0.5f, 0), transform.rotation);
            }
            
        }
    }
}
