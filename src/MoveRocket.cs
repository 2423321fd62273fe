/*
 * Moves toward destPoint at 10 units per second. When the length of its local position equals the
 * length of the target's world position, it lowers the player's health through the UIController
 * found at Start, if one exists, and destroys itself.
 */
using UnityEngine;

public class MoveRocket : MonoBehaviour
{
    public GameObject destPoint;

    private UIController _refUIController;

    // Use this for initialization
    void Start()
    {
        _refUIController = FindObjectOfType<UIController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.localPosition.magnitude == destPoint.transform.position.magnitude)
        {
            if (_refUIController != null)
            {
                _refUIController.decresehealth();
            }
            Destroy(this.gameObject);

        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, destPoint.transform.position, 10 * Time.deltaTime);
        }

    }
}
