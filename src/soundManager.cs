/*
 * Holds the game's audio sources and clips and plays them on request. Background music uses one
 * source, while button clicks and weapon, enemy and event effects play as one-shots on the other.
 * Only the first instance is kept across scene loads; later copies destroy themselves. Music
 * volume comes from the "Music" preference, and the "Sound" preference is checked only for button
 * clicks.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
	public AudioSource bgMusic;
	public AudioSource sound;
	public AudioClip btnPressed;
	public AudioClip PistolShoot;
	public AudioClip SniperShoot;
	public AudioClip MiniGunShoot;
	public AudioClip Ak47Shoot;
	public AudioClip BazukaShoot;
	public AudioClip PistolReload;
	public AudioClip SniperReload;
	public AudioClip MiniGunReload;
	public AudioClip Ak47Reload;
	public AudioClip BazukaReload;
	public AudioClip TankFiring;
	public AudioClip HelicopterFiring;
	public AudioClip EnemyFiring;
	public AudioClip PlayerDamage;
	public AudioClip Tank_and_heli_blast;
	public AudioClip EnemydieSound;
	public AudioClip MissionCompleteSound;
	 /// <summary>
	 /// Static, so it stays true after the first instance is created, and every later instance in
	 /// any scene is destroyed.
	 /// </summary>
	 static bool objCreated =false;
	void Awake(){
		//The screen never dims or sleeps while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if (!objCreated) {
			DontDestroyOnLoad(gameObject);
			objCreated = true;
		}
		else
		{
			GameObject.Destroy(gameObject);
		}  
		
	}

	void Start () {
		// The stored int 1 or 0 becomes full volume or silence; later changes are applied through
		// BgMusic.
		bgMusic.volume = PlayerPrefs.GetInt("Music", 1);
	}

	public void soundbutton(){
	}

	public void musicbutton(){
	}
	//setting menu functions...

	public void PlayBtnSound(){
		if (PlayerPrefs.GetInt ("Sound", 1) == 0)
			Debug.Log ("Sound off");
		else {
			// Volume is a property of the shared source, so each play method sets its own level
			// first: 0.25 for clicks and for enemy, tank and helicopter fire, and 1.0 for the
			// rest.
			sound.volume = 0.25f;
			sound.PlayOneShot (btnPressed);
		}
	}

	public void BgMusic(){
		bgMusic.volume = PlayerPrefs.GetInt("Music", 1);

	}
		
	//store menus

	public void PistolShootFunc()
	{
		// Effect methods play whatever the "Sound" preference holds; clickCheck mutes this source
		// directly instead.
		sound.volume = 1.0f;
		sound.PlayOneShot (PistolShoot);
	}

	public void SniperShootFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot (SniperShoot);
	}
	public void MiniGunShootFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot (MiniGunShoot);
	}

	public void Ak47ShootFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(Ak47Shoot);
	}

	public void BazukaShootFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(BazukaShoot);

	}

	public void PistolReloadFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(PistolReload);

	}

	public void SniperReloadFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(SniperReload);

	}

	public void MiniGunReloadFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(MiniGunReload);

	}

	public void Ak47SReloadFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(Ak47Reload);

	}

	// Scene1-level1 functions
	public void BazukaReloadFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(BazukaReload);
	}
	
	public void TankFiringFunc()
	{
		sound.volume = 0.25f;
		sound.PlayOneShot(TankFiring);
		
	}
	public void HelicopterFiringFunc()
	{
		sound.volume = 0.25f;
		sound.PlayOneShot(HelicopterFiring);
	}
	
	public void EnemyFiringFunc()
	{
		sound.volume = 0.25f;
		sound.PlayOneShot(EnemyFiring);
	}
	
	public void PlayerDamageFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(PlayerDamage);
	}
	
	public void Tank_and_heli_blastFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(Tank_and_heli_blast);
	}
	public void EnemydieSoundFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(EnemydieSound);
	}
	public void MissionCompleteSoundFunc()
	{
		sound.volume = 1.0f;
		sound.PlayOneShot(MissionCompleteSound);
	}


}
