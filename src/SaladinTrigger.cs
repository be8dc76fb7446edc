using UnityEngine;

public class SaladinTrigger : MonoBehaviour
{
    public GameObject saladin;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Enables the Alasarmas component on saladin when the player enters; nothing here disables it
    /// again.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            saladin.GetComponent<Alasarmas>().enabled = true;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
