/*
 * Flies the helicopter toward its waypoint at 3 units per second until it arrives. After that, it
 * fires a shot every 20 seconds, which lowers the player's health, plays a sound and shows the
 * splash. Both rotors turn at 1000 degrees per second. All of this runs only while a game is
 * running and not paused, failed or completed.
 */
using UnityEngine;

public class HeliCopter : MonoBehaviour
{

    public GameObject Helicopterwaypoint;
    private float HeliSpeed = 3f;
    public GameObject upperRooter;
    public GameObject backRooter;
    public GameObject splash;
    public GameObject helicopter;
    private UIController _refUIController;
    soundManager _refsoundManager;
    void Start()
    {
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        _refUIController = FindObjectOfType<UIController>();
        GameRecord.HeliFlag = true;
        splash.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The splash is hidden at the start of every Update, so when Shoot shows it, it stays
        // visible only for the rest of that frame.
        splash.gameObject.SetActive(false);
        if (GameRecord.gameStarts && !GameRecord.gamePaused && !GameRecord.gameFailed && !GameRecord.gameCompleted)
        {
            if (GameRecord.HeliFlag)
            {
                MoveHeli();
            }

            // The timer also runs while the helicopter is still flying, so if the flight takes 20
            // seconds or more, the first shot comes on the first frame after arrival.
            delayinfire += Time.deltaTime;
            // delayinfire starts again at each shot, so one shot comes every 20 seconds.
            if (delayinfire >= 20 && !isFiring && !GameRecord.HeliFlag)
            {
                isFiring = true;
                delayinfire = 0;
                Shoot();
            }

            upperRooter.transform.RotateAround(upperRooter.transform.position, Vector3.up, Time.deltaTime * 1000f);
            backRooter.transform.RotateAround(backRooter.transform.position, Vector3.left, Time.deltaTime * 1000f);
        }
    }
    float delayinfire = 0;
    bool isFiring = false;
    void Shoot()
    {
        _refUIController.decresehealth();
        float duration = 5f;

        _refsoundManager.HelicopterFiringFunc();
        splash.gameObject.SetActive(true);
        // ResetToIdle clears isFiring after 5 seconds; since the interval between shots is 20
        // seconds, isFiring is clear again well before the next shot.
        Invoke("ResetToIdle", duration);
    }

    void ResetToIdle()
    {

        isFiring = false;
    }
    public void MoveHeli()
    {
        helicopter.transform.position = Vector3.MoveTowards(helicopter.transform.position, Helicopterwaypoint.transform.position, HeliSpeed * Time.deltaTime);
        // MoveTowards lands exactly on the target, so this equality ends the flight and lets
        // firing begin.
        if (helicopter.transform.position == Helicopterwaypoint.transform.position)
        {
            GameRecord.HeliFlag = false;
        }
    }
}
