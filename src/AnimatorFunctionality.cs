using UnityEngine;

public class AnimatorFunctionality : MonoBehaviour
{
    Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        bool fire = Input.GetButtonDown("Fire1");
        // True only on the frame Fire1 goes down, false on all others.
        anim.SetBool("Fire", fire);
    }
}
