/*
 * Handles damage for an enemy that takes several hits. Each "Weapon" trigger outside the
 * invincibility window adds a hit and opens a 2-second window. During that window the animator is
 * held in Defend and the attack trigger is cleared. When the window ends, the attack trigger fires
 * again. At maxhits the death animation plays and Alasarmas is disabled. Disappear plays the
 * particles, drops epee and deactivates the enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Die : MonoBehaviour
{
    private float Invtime = 2f;
    public Animator animations;
    public ParticleSystem system;
    public GameObject epee;
    bool Isinvincible;
    public int maxhits;
    private int hits;

    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
        system.Stop();
        Isinvincible = false;
    }

    void Disappear()
    {
        
        // Reparenting first keeps the particle system active after this object is deactivated on
        // the last line, since children go inactive with their parent.
        system.transform.SetParent(this.gameObject.transform.parent);
        system.Play();
        epee.transform.position = this.transform.position + new Vector3(0, 2, 0);
        epee.SetActive(true);
        gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Weapon")
        {
            if (!Isinvincible)
            {
                
                hits += 1;
                // hits starts at 0 and rises by one per accepted hit, so with maxhits 3 the third
                // hit triggers death.
                if(hits == maxhits)
                {
                    animations.SetTrigger("Die");
                    GetComponent<Alasarmas>().enabled = false;
                }      
                Isinvincible = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Isinvincible)
        {
            animations.ResetTrigger("Melee Left Attack 01");
            animations.SetBool("Run", false);
            animations.SetBool("Defend", true);
            

            // The window resets to 2 only when it expires, so hits during it are ignored and not
            // queued.
            Invtime -= Time.deltaTime;

            if(Invtime < 0)
            {
                Invtime = 2f;
                Isinvincible = false;
                animations.SetTrigger("Melee Left Attack 01");
                animations.SetBool("Defend", false);
            }
        }
    }
}
