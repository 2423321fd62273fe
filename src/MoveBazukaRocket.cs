/*
 * Once HitPoint sets a target, moves toward it at 1 unit per second. It destroys itself only when
 * the length of its local position equals the length of the target vector; it compares the two
 * lengths, not the positions.
 */
using UnityEngine;

public class MoveBazukaRocket : MonoBehaviour
{

    Vector3 EnemyPos;
    bool hitPointSet;
    public void HitPoint(Vector3 HitPoint)
    {
        hitPointSet = true;
        EnemyPos = HitPoint;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (hitPointSet)
        {
            if (transform.localPosition.magnitude == EnemyPos.magnitude)
            {
                Destroy(this.gameObject);

            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, EnemyPos, Time.deltaTime);
            }
        }
    }

}
