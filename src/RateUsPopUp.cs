using UnityEngine;

/// <summary>
/// Destroys itself on Start, so its buttons are never reachable.
/// </summary>
public class RateUsPopUp : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void YesButton()
    {

    }

    public void NoButton()
    {

    }
}
