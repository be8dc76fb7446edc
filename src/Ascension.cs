/*
 * Raises this object at 1 unit per second until its y reaches 2. It then counts frames, and on the
 * 200th frame after arriving switches rendering from cam1 to the player camera. A "Player"-tagged
 * collider entering it is moved to (-7, 54, -290).
 */
using UnityEngine;

public class Ascension : MonoBehaviour
{
    private int timer;
    public Camera camplayer;
    public Camera cam1;
    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            player.transform.position = new Vector3(-7, 54, -290);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y < 2)
        {
            transform.Translate(0f, 1f * Time.deltaTime, 0f);
        }
        else if(transform.position.y >= 2)
        {
            timer++;
            // timer counts frames, not seconds, so the delay depends on frame rate. It keeps
            // rising past 200, so the camera switch happens once.
            if(timer == 200)
            {
                camplayer.enabled = true;
                cam1.enabled = false;
            }
        }
        
        
    }
}
