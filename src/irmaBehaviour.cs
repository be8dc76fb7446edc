using UnityEngine;

public class irmaBehaviour : MonoBehaviour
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
        // Setting it every frame keeps Sitting true whatever else changes it.
        animations.SetBool("Sitting", true);
    }
}
