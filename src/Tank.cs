/*
 * Drives a tank toward its waypoint at 1 unit per second while GameRecord.TankFlag is set, and
 * clears the flag on arrival. Once 20 seconds of active play have accumulated after that, it fires
 * a rocket from startpoint and shows the splash. It cannot fire again until ResetToIdle runs 10
 * seconds later. delayinfire is never reset, so after the first shot it fires about every 10
 * seconds.
 */
using UnityEngine;

public class Tank : MonoBehaviour {

	public GameObject tank, TankWaypoint, splash;
	private float tankSpeed = 1;
	private float delayinfire;
	private bool isFiring;
	public GameObject startpoint, rocket;
	soundManager _refsoundManager;
	// Use this for initialization
	void Start () {
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager> ();
		GameRecord.TankFlag = true;
		splash.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Hidden at the start of every frame, so a splash turned on by Shoot shows for one frame
		// only.
		splash.gameObject.SetActive (false);
		if (GameRecord.gameStarts && !GameRecord.gamePaused && !GameRecord.gameFailed&& !GameRecord.gameCompleted) {

						if (GameRecord.TankFlag == true) {
								MoveTank ();
						}
		


						delayinfire += Time.deltaTime;
						if (delayinfire >= 20f && isFiring == false && GameRecord.TankFlag != true) {
								isFiring = true;
								Shoot ();
						}
				}
    }

    void Shoot ()
	{
		float afterMinTime = 10.0f;

		splash.gameObject.SetActive (true);
		_refsoundManager.TankFiringFunc ();
		Instantiate (rocket,startpoint.transform.position, startpoint.transform.rotation);

		Invoke ("ResetToIdle",afterMinTime);
	}

	void ResetToIdle()
	{
		isFiring = false;
	}

	public void MoveTank ()
	{
		tank.transform.position = Vector3.MoveTowards (tank.transform.position, TankWaypoint.transform.position, tankSpeed * Time.deltaTime);
		// Exact equality works because MoveTowards lands exactly on the target once it is within
		// one step.
		if (tank.transform.position == TankWaypoint.transform.position) {
			GameRecord.TankFlag = false;
		}
	}

}
