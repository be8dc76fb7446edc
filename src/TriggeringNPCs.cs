using UnityEngine;

public class TriggeringNPCs : MonoBehaviour
{
    /// <summary>
    /// Only the most recent NPC is kept; leaving any NPC clears it even if another is still
    /// touched.
    /// </summary>
    private GameObject triggeringNpc;

    private bool triggering;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if(triggering == true){
            // Logs every frame while touching an NPC.
            print("Player is triggering with " + triggeringNpc);
        }
    }

    void OnTriggerEnter(Collider other){
        if(other.tag == "NPC"){
            triggering = true;
            triggeringNpc = other.gameObject;
        }
    }

    void OnTriggerExit(Collider other){
        if(other.tag == "NPC"){
            triggering = false;
            triggeringNpc = null;
        }
    }
}
