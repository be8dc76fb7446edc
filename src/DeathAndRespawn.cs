/*
 * Handles the player's death and respawn. A collision with an object named "Fireball", a
 * "Weapon"-tagged or "arrow(Clone)" trigger, or falling below y -130 plays "Die" and disables
 * Move. Disappear moves the player to (-55, 6, -187), re-enables Move and resets whichever fight
 * is active. Saladin is sent back and its Alasarmas disabled. The fireball is reattached to the
 * hand at 0.1 scale, Mephisto's hp is set to 3 and Mephisto is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathAndRespawn : MonoBehaviour
{
    public Animator animations;
    public GameObject saladin;
    public GameObject mephisto;
    public GameObject fireball;
    public GameObject hand;
    
    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
    }

    void Disappear()
    {
        transform.position = new Vector3(-55f, 6f, -187f);
        GetComponent<Move>().enabled = true;

        if (saladin.GetComponent<Alasarmas>().enabled == true)
        {
            saladin.transform.position = new Vector3(-12, 6, -190);
            saladin.GetComponent<Alasarmas>().enabled = false;
        }
        
        if (mephisto.GetComponent<Pattern>().enabled == true)
        {
            fireball.transform.SetParent(hand.transform);
            fireball.transform.position = hand.transform.position;
            fireball.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

            // Start runs only once per component, so reactivating mephisto keeps this 3 instead of
            // the 2 set in Pattern.Start.
            mephisto.GetComponent<Pattern>().hp = 3;
            mephisto.SetActive(false);
        }
        
    }

    void OnCollisionEnter(Collision collision)
    {
        // The "Die" state check keeps a hit during the death animation from setting the trigger
        // again.
        if(!animations.GetCurrentAnimatorStateInfo(0).IsName("Die") && collision.gameObject.name == "Fireball")
        {
            animations.SetTrigger("Die");
            GetComponent<Move>().enabled = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!animations.GetCurrentAnimatorStateInfo(0).IsName("Die"))

        {
            if(other.tag == "Weapon" || other.name == "arrow(Clone)")
            {
                animations.SetTrigger("Die");
                GetComponent<Move>().enabled = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y < -130)
        {
            // Teleporting first stops this check from firing again on the next frame while the
            // death animation plays.
            transform.position = new Vector3(-55f, 6f, -187f);
            animations.SetTrigger("Die");
            GetComponent<Move>().enabled = false;
        }
    }
}
