using UnityEngine;

public class Shirley : MonoBehaviour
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
        // Sets Relax every frame; once true it never changes, so the idle animation stays on.
        animations.SetBool("Relax", true);
    }
}
