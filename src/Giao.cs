using UnityEngine;
using UnityEngine.UI;

public class Giao : MonoBehaviour
{
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged MainCamera set the Giao trigger; other contacts do nothing.
        if (other.tag == "MainCamera")
        {
            anim.SetTrigger("Giao");
        }
    }
}
