using UnityEngine;

public class playingLuth : MonoBehaviour
{
    public Animator animations;
    // Start is called before the first frame update
    void Start()
    {
        animations = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Setting it every frame keeps Strumming true whatever else changes it.
        animations.SetBool("Strumming", true);
    }
}
