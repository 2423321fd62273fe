/*
 * Controls one enemy that faces the main camera, shoots the player at random intervals, and dies
 * when its health of 100 runs out. Each shot calls UIController.DecreaseHealthfactor. Removal
 * lowers GameRecord.tolalEnemies, completes the mission at zero and asks EnemyController for
 * reinforcements at level-dependent counts. A parachuting enemy drops its chute and physics when
 * it touches the Ground tag.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class enemy : MonoBehaviour {

		private soundManager _refsoundManager;
		public GameObject muzzleFlash;
		private UIController _uicontroller;


		private EnemyController _refEnemyCntroller;
		private Transform player;
		private Animator _anim;
	 	private float health;

		public GameObject _parashoot;
		public int enemytype;

		private float  delayinfire;
		private bool isFiring;
		private Vector3 groundPos;


void Start () 
{
		health = 100;

		_anim = gameObject.GetComponent <Animator> ();
		
		if (_anim != null)
		{
			_anim.CrossFade("Still",0.05f);
		}
		
		_uicontroller = FindObjectOfType <UIController> ();
		_refEnemyCntroller = FindObjectOfType <EnemyController> ();
		_refsoundManager= GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();

}

void Update () 
{
	muzzleFlash.gameObject.SetActive (false);
	player = GameObject.FindGameObjectWithTag ("MainCamera").gameObject.transform;
	transform.LookAt (player);

	if (GameRecord.gameStarts == true && GameRecord.gamePaused == false && GameRecord.gameFailed == false && GameRecord.gameCompleted == false)
	{
		delayinfire += Time.deltaTime;

		// The threshold is re-rolled every frame, so a shot comes roughly 5 to 10 seconds after
		// the last reset. isFiring blocks repeats until ResetToIdle runs.
		if (delayinfire >= (5 + Random.Range (0f, 5f)) && isFiring == false)
		{					
			isFiring = true;
			Shoot ();
			muzzleFlash.gameObject.SetActive (true);
		}
	
	if (enemytype == 1)
	{
			// Type 1 enemies glide toward the target set by MoveToGround. groundPos is the zero vector
			// until that call.
			transform.position = Vector3.Slerp(transform.position,groundPos,Time.deltaTime);
		
	}
}

}



void Shoot () 
	{
		_anim.CrossFade ("Fire", 0.05f);
		_uicontroller.DecreaseHealthfactor();
		
		_refsoundManager.EnemyFiringFunc();
		// The length of the clip read right after CrossFade decides when ResetToIdle runs and the
		// fire timer restarts.
		float _animationClipLength = _anim.GetCurrentAnimatorClipInfo (0)[0].clip.length;
		
		Invoke ("ResetToIdle", _animationClipLength);

	}

	void ResetToIdle ()
	{

		isFiring = false;
		_anim.CrossFade ("Still", 0.05f);
		delayinfire = 0;

	}

	public void Die ()
	{
		_anim.CrossFade ("Die1", 0.05f);

		_refsoundManager.EnemydieSoundFunc();
		
		float _animationClipLength = _anim.GetCurrentAnimatorClipInfo (0)[0].clip.length;
		// Removal waits for the length of the clip that is current on layer 0.
		Invoke ("dstroy", _animationClipLength);

	}

	public void dstroy()
	{
		GameRecord.tolalEnemies -= 1;

		if (GameRecord.tolalEnemies <= 0)
		{
			GameRecord.gameCompleted = true;
			
			if (FindObjectOfType <UIController> ())
			{
				FindObjectOfType <UIController> ().MissionCompleted ();
			}
		}

		else if (GameRecord.tolalEnemies >= 5 && GameRecord.tolalEnemies % 5 == 0 && GameRecord.SelectedLevel < 8)
		{
			// Below level 8, an enemy spawns whenever the remaining count lands on a multiple of
			// 5. Levels 8 to 12 use multiples of 6, and levels above 12 use multiples of 7. At
			// level 9, for example, counts of 12 and 6 spawn one.
			_refEnemyCntroller.GenrateEnemy ();
		}
				else if (GameRecord.tolalEnemies >= 6 && GameRecord.tolalEnemies % 6 == 0 && GameRecord.SelectedLevel >= 8 && GameRecord.SelectedLevel <= 12)
		{
			_refEnemyCntroller.GenrateEnemy ();
		}
				else if (GameRecord.tolalEnemies >= 7 && GameRecord.tolalEnemies % 7 == 0 && GameRecord.SelectedLevel > 12)
		{
			_refEnemyCntroller.GenrateEnemy ();
			
		}

		Destroy (this.gameObject);

	}

	public void RecieveDamage (float h)
	{
		// Damage after death is ignored, so Die runs only once.
		if (health <= 0)
			return;
		health -= h;

		if (health <= 0)
		{
			health = 0;
			Die ();
		}

	}

	void OnCollisionEnter (Collision col)
	{
		Debug.Log ("Parashoot detected ");
		// Only a Ground hit with a chute attached plays the chute's landing and removes the
		// Rigidbody and CapsuleCollider. The chute is destroyed after its current clip.
		if (col.gameObject.tag == "Ground" && _parashoot != null)
		{
			_parashoot.gameObject.GetComponent<Animator >().StopPlayback();
			_parashoot.gameObject.GetComponent<Animator >().SetBool("Landed",true);
			_parashoot.gameObject.GetComponent<Animator >().Play("Landed");
			_parashoot.gameObject.GetComponent<Animator >().SetBool("Landed",false);

			Debug.Log ("Parashoot detected ");

			Destroy (this.gameObject.GetComponent <Rigidbody>());
			Destroy (this.gameObject.GetComponent <CapsuleCollider>());
			Destroy (this._parashoot.gameObject , _parashoot.gameObject.GetComponent <Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.length);

		}
	}

	public void MoveToGround(Vector3 DesPos)
	{
        // Sets the destination that type 1 enemies ease toward in Update.
        groundPos = DesPos;
        Debug.Log("Des Pos : " + DesPos);
	}
		
}
