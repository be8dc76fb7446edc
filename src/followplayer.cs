/*
 * Moves a homing fireball. Until reflected, each frame it faces a point 0.5 units above the
 * "Player"-tagged object and moves at moveSpeed. After a "Weapon" trigger, it homes on the object
 * named "Mephisto", 3 units up, at four times the speed. Pattern clears reflected and disables
 * this script when the fireball returns to the hand.
 */
using UnityEngine;

public class followplayer : MonoBehaviour
{
    public bool reflected;
    public float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        reflected = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Weapon")
        {
            reflected = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (reflected == false)
        {
            transform.LookAt(GameObject.FindWithTag("Player").transform.position + new Vector3(0f, 0.5f, 0f));
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            
        }

        if (reflected == true)
        {
            transform.LookAt(GameObject.Find("Mephisto").transform.position + new Vector3(0f, 3f, 0f));
            // Four times the speed: moveSpeed 5 gives 20 units per second on the way back.
            transform.position += transform.forward * moveSpeed * 4 * Time.deltaTime;
        }

    }
}
