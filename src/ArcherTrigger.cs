/*
 * Wakes two archers when the player comes near. Their ArcherBehavior scripts are disabled at
 * start, enabled when a "Player"-tagged collider enters and disabled again when it leaves. While
 * any collider stays inside, UIObject is hidden and the campfire's TextActivation is disabled as
 * long as an active "Archer"-tagged object exists. TextActivation is re-enabled once none remain.
 */
using UnityEngine;

public class ArcherTrigger : MonoBehaviour
{
    public GameObject archer1;
    public GameObject archer2;
    public GameObject campfire;
    public GameObject UIObject;
    public GameObject scene;

    // Start is called before the first frame update
    void Start()
    {
        archer1.GetComponent<ArcherBehavior>().enabled = false;
        archer2.GetComponent<ArcherBehavior>().enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            archer1.GetComponent<ArcherBehavior>().enabled = true;
            archer2.GetComponent<ArcherBehavior>().enabled = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        // FindGameObjectsWithTag returns only active objects, so an archer deactivated by its
        // Disappear no longer counts. This runs for any staying collider, not only the player.
        if (GameObject.FindGameObjectsWithTag("Archer").Length != 0)
        {
            UIObject.SetActive(false);
            campfire.GetComponent<TextActivation>().enabled = false;
        }
        else if (GameObject.FindGameObjectsWithTag("Archer").Length == 0)
        {
            campfire.GetComponent<TextActivation>().enabled = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            archer1.GetComponent<ArcherBehavior>().enabled = false;
            archer2.GetComponent<ArcherBehavior>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
