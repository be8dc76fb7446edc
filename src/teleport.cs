using UnityEngine;

public class teleport : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Moves the player to a fixed world position when they enter this trigger.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            GameObject.FindWithTag("Player").transform.position = new Vector3 (21f, 13f, -245f);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
