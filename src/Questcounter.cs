using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quest item. The player's touch counts on from the number shown in counterText, and reaching 4
/// switches to cam1 and reveals tp.
/// </summary>
public class Questcounter : MonoBehaviour
{
    public GameObject counterText;
    public Camera camplayer;
    public Camera cam1;
    public GameObject tp;
    public int counter;
    // Start is called before the first frame update
    void Start()
    {
        cam1.enabled = false;
        // int.Parse throws unless the text holds a plain integer.
        counter = int.Parse(counterText.GetComponent<Text>().text);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            gameObject.SetActive(false);
            counter = int.Parse(counterText.GetComponent<Text>().text) + 1;
            counterText.GetComponent<Text>().text = counter.ToString();
        }
        // Checked on every trigger contact, not only the player's.
        if(counter == 4)
        {
            camplayer.enabled = false;
            cam1.enabled = true;
            tp.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
