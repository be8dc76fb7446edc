using UnityEngine;
using UnityEngine.UI;

public class TextActivation : MonoBehaviour
{

    public GameObject UiObject;
    public bool inRange;

    // Start is called before the first frame update
    void Start()
    {
        UiObject.SetActive(false);
        inRange = false;
    }

    /// <summary>
    /// OnTriggerStay runs for every physics step while the player is inside, so the UI keeps being
    /// reactivated.
    /// </summary>
    void OnTriggerStay(Collider other){
        if(other.tag == "Player"){
            UiObject.SetActive(true);
            inRange = true;
        }
    }

    void OnTriggerExit(Collider other){
        if(other.tag == "Player"){
            UiObject.SetActive(false);
            inRange = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //if the text is activated, it turns to face the player
        if(inRange == true){
            // Only turns while the player is in range, looking at the player's position.
            transform.LookAt(GameObject.FindWithTag("Player").transform.position);
        }
    }
}
