using UnityEngine;

public class projectile : MonoBehaviour
{
    [Range(10, 20)]
    
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only spawned copies move, because the prefab's own name has no "(Clone)". Any object
        // carrying this is destroyed beyond 50 units from "Archer Area".
        if(gameObject.name == "arrow(Clone)")
        {
            transform.position += transform.forward * Time.deltaTime * speed;
        }

        if ((transform.position-GameObject.Find("Archer Area").transform.position).magnitude > 50)
        {
            Destroy(gameObject);
        }

        

        
    }
}
