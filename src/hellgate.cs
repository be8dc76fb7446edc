using UnityEngine;

public class hellgate : MonoBehaviour
{
    public GameObject mephisto;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Moves the Player-tagged object into the boss area. The boss is shown again only while its hp
    /// is above 0.
    /// </summary>
    public void enteringHell()
    {
        GameObject.FindWithTag("Player").transform.position = new Vector3(99f, -111f, -235f);
        if (mephisto.GetComponent<Pattern>().hp > 0)
        {
            mephisto.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
