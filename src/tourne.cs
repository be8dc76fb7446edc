using UnityEngine;

public class tourne : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    

    // Update is called once per frame
    void Update()
    {
        // 200 degrees per second around Y; deltaTime keeps it independent of frame rate.
        transform.Rotate(0, 200 * Time.deltaTime, 0);
    }
}
