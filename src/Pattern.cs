/*
 * Runs the boss's fireball cycle. The fireball starts as a child of hand. Every 5 s the throw
 * animation fires at 0.7 s left, and at 0 the fireball is detached and followplayer is enabled to
 * chase the player. A trigger entering the boss after release counts as a returned fireball. It
 * puts the fireball back in the hand, restarts the timer and takes one hp. Once hp is 0, the next
 * return plays "Die" and hides the fireball. Disappear deactivates the boss and shows the
 * spellbook and every child of tp.
 */
using UnityEngine;

public class Pattern : MonoBehaviour
{
    public Animator animations;
    public GameObject fireball;
    public GameObject hand;
    public GameObject spellbook;
    public GameObject tp;
    public int hp;
    private float timer;
    private bool inHand;
    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
        hp = 2;
        timer = 5;
        inHand = true;
    }

    void Disappear()
    {
        gameObject.SetActive(false);
        spellbook.SetActive(true);
        foreach(Transform child in tp.transform)
        {
            child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The parameterless form fires for any collider; inHand limits damage to after a release.
    /// Starting from 2 hp: the first return leaves 1, the second leaves 0 and shrinks the fireball
    /// to 0.2, and the third plays "Die".
    /// </summary>
    void OnTriggerEnter()
    {
        if(inHand == false)
        {
            if (hp > 0)
            {
                animations.SetTrigger("Take Damage");
                inHand = true;
                timer = 5f;
                fireball.GetComponent<followplayer>().enabled = false;
                fireball.GetComponent<followplayer>().reflected = false;
                fireball.transform.SetParent(hand.transform);
                fireball.transform.position = hand.transform.position;
                hp -= 1;
                if(hp < 1)
                {
                    fireball.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                }
            }
            else if(hp == 0)
            {
                animations.SetTrigger("Die");
                fireball.SetActive(false);
                spellbook.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(GameObject.FindWithTag("Player").transform.position);
        timer -= Time.deltaTime;

        if (timer < 0.7)
        {
            animations.SetTrigger("Right Throw");
        }

        // Until a return resets it, timer stays negative and this block repeats every frame. This
        // keeps the fireball detached and the throw trigger cleared.
        if (timer < 0)
        {
            inHand = false;
            fireball.transform.SetParent(gameObject.transform.parent);
            fireball.GetComponent<followplayer>().enabled = true;
            animations.ResetTrigger("Right Throw");
        }
    }
}
