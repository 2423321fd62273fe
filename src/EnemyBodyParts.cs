/*
 * Passes hits on one collider to its parent enemy: HeadShot always deals 100, while BodyParts
 * looks up the selected gun's damage in StoreRecord, with gun 5 fixed at 100.
 */
using UnityEngine;

public class EnemyBodyParts : MonoBehaviour
{
    public enemy _parentGameObject;
    /// <summary>
    /// Keeps its last value, which is 0 before first use, when the gun number is outside 1 to 5.
    /// </summary>
    private float dmg;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void HeadShot()
    {
        _parentGameObject.RecieveDamage(100);
    }
    public void BodyParts()
    {
        if (GameRecord.SelectedGun == 1)
        {
            dmg = StoreRecord.Damage_1;
        }
        else if (GameRecord.SelectedGun == 2)
        {
            dmg = StoreRecord.Damage_2;
        }
        else if (GameRecord.SelectedGun == 3)
        {
            dmg = StoreRecord.Damage_3;
        }
        else if (GameRecord.SelectedGun == 4)
        {
            dmg = StoreRecord.Damage_4;
        }
        else if (GameRecord.SelectedGun == 5)
        {
            dmg = 100f;
        }
        _parentGameObject.RecieveDamage(dmg);
    }
}
