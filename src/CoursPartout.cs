/*
 * Runs an NPC chase. trigger() places the NPC at a fixed point facing "Tree3 (4)", hides
 * acquiescement, sets the dialogue text and starts the chase. While the chase is on and the NPC is
 * inside "Kavin Area", it runs forward and turns left or right at random on every 60th stay call.
 * Leaving the area turns it back toward the area. Touching the player ends the chase and shows the
 * baton at a fixed spot. Falling below y -2.5 during the chase moves the NPC back to (-65, 5,
 * -162).
 */
using UnityEngine;
using UnityEngine.UI;

public class CoursPartout : MonoBehaviour
{
    public float walkSpeed;
    public float turnSpeed;
    public Animator animations;
    public GameObject TextBox;
    public GameObject acquiescement;
    public GameObject UiObject;
    public GameObject baton;
    private int cpt;
    private int lor;
    private bool triggered;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void trigger()
    {
        GetComponent<TextActivation>().inRange = false;
        transform.position = new Vector3(-37, 0, -135);
        transform.LookAt(GameObject.Find("Tree3 (4)").transform.position);
        acquiescement.SetActive(false);
        TextBox.GetComponent<Text>().text = "Aïe, Oh nion tu m'as attrapé \n" +
                                            "Le bâton est dans ma cabane stuv";
        triggered = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if(triggered == true)
        {
            if(other.tag == "Player")
            {
                // Clearing triggered stops the running, steering, exit turn and fall reset
                // together. "Run" is set false so the animation stops too.
                triggered = false;
                baton.transform.position = new Vector3(-34f, 1, -148);
                baton.SetActive(true);
                animations.SetBool("Run", false);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(triggered == true)
        {
            if(other.name == "Kavin Area")
            {
                Debug.Log("skusku");
                animations.SetBool("Run", true);
                transform.position += transform.forward * walkSpeed * Time.deltaTime;
                // Random.Range with ints excludes the upper bound, so lor is 0 to 3. Only the roll
                // made on the 60th call is used: 2 or 3 turns by +turnSpeed, and 0 or 1 turns by
                // -turnSpeed, an even split.
                lor = Random.Range(0, 4);
                cpt++;
                if (cpt == 60)
                {
                    if (lor >= 2)
                    {
                        transform.Rotate(0f, turnSpeed, 0f);
                    }
                    else
                    {
                        transform.Rotate(0f, -turnSpeed, 0f);
                    }
                    cpt = 0;
                }

            }
        }

        
    }

    private void OnTriggerExit(Collider other)
    {
        if (triggered == true)
        {
            if (other.name == "Kavin Area")
            {
                // Facing the area's transform sends the next forward steps back inside, where the
                // stay handler takes over again.
                transform.LookAt(GameObject.Find("Kavin Area").transform);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered == true)
        {
            if (transform.position.y < -2.5)
            {
                transform.position = new Vector3(-65, 5, -162);
            }
        }
    }
}
