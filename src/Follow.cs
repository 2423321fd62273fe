using UnityEngine;

/// <summary>
/// Bullet-cam projectile: flies from the start point to the hit point, changing speed and camera
/// motion by how far along the path it is.
/// </summary>
public class Follow : MonoBehaviour
{
    EnemyBodyParts _refEnemyToDie;
    private Vector3 EnemyPos, MyPos;
    private float Totaldistance;
    bool destroyFlag;
    public Camera BulletCamera;
    public GameObject MyBullet;

    private bool hitPointSet, startPointSet;
    public void HitPoint(Vector3 HitPoint)
    {
        EnemyPos = HitPoint;
        hitPointSet = true;
    }
    public void StartPoint(Vector3 Startingpoint)
    {
        MyPos = Startingpoint;
        startPointSet = true;
    }
    private void Start()
    {

        // Read once in Start, so HitPoint and StartPoint must be called before the first frame or
        // the distance is taken between default zero vectors.
        Totaldistance = Vector3.Distance(MyPos, EnemyPos);
        // The part that the path from the start point meets first is the one hit; none where it
        // meets no enemy.
        RaycastHit hit;
        _refEnemyToDie = Physics.Raycast(new Ray(MyPos, EnemyPos - MyPos), out hit) ? hit.collider.GetComponent<EnemyBodyParts>() : null;
    }
    void Update()
    {
        if (hitPointSet)
        {
            // Stage bands go by the distance travelled from the start point; the first quarter of
            // the path moves at 40 units per second.
            if (Totaldistance / 4 >= Vector3.Distance(MyPos, transform.position))
            {
                Time.timeScale = 1f;
                this.transform.position = Vector3.MoveTowards(this.transform.position, EnemyPos, 40 * Time.deltaTime);
            }
            else if (Totaldistance / 4 < Vector3.Distance(MyPos, transform.position))
            {
                // Between a quarter and 1/2.5 of the path the bullet slows to 5 units per second
                // while the camera orbits it at 10 degrees per second.
                if (Totaldistance / 2.5 >= Vector3.Distance(MyPos, transform.position))
                {
                    Time.timeScale = 1f;
                    this.transform.position = Vector3.MoveTowards(this.transform.position, EnemyPos, 5 * Time.deltaTime);
                    // This time scale takes effect from the next frame, since this frame's
                    // deltaTime is already fixed; the other bands set it back to 1.
                    Time.timeScale = 1.5f;
                    BulletCamera.transform.RotateAround(MyBullet.transform.position, Vector3.up, Time.deltaTime * 10);
                }

                else if (Totaldistance / 2.5 < Vector3.Distance(MyPos, transform.position))
                {
                    Time.timeScale = 1f;
                    this.transform.position = Vector3.MoveTowards(this.transform.position, EnemyPos, 40 * Time.deltaTime);
                    BulletCamera.transform.LookAt(EnemyPos);

                }
            }

            // MoveTowards lands exactly on the target.
            if (transform.position == EnemyPos)
            {
                if (_refEnemyToDie != null)
                    _refEnemyToDie.HeadShot();
                GameRecord.AimInvoker = 1;

                Destroy(this.gameObject);
            }
        }

    }
}
