/*
 * Sets up a level's enemy target and spawns enemies in waves of five at spawn points, turning the
 * helicopter and tank on or off by level band. Start derives the shared GameRecord.tolalEnemies
 * from GameRecord.SelectedLevel and then spawns the first wave through GenrateEnemy. The two
 * damage methods lower a vehicle's health. When it reaches zero they decrement that shared count,
 * then either complete the mission at zero or spawn another wave when the count lands on the
 * band's multiple.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	private soundManager _refsoundManager; 
	private UIController _uicontroller;
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject[] Enemypos;
	public GameObject Paragenposition;
	public GameObject halicoptor;
	public GameObject tanker;
	public GameObject flameEffects;
	private GameObject Enmy;
	private GameObject Enmy2;
	private int totalEnemies;
	private int lvl;
	private int tankhealth;
	private int HelicopHealth;
	int index=1;
	private Vector3 tankpos;
	private Vector3 helicopterpos;
	// Use this for initialization
	void Start () {
		_uicontroller = FindObjectOfType<UIController> ();
		tankpos=tanker.transform.position;
		helicopterpos = halicoptor.transform.position;
		flameEffects.gameObject.SetActive (false);
		// Flames stay off only on levels divisible by 3.
		if (GameRecord.SelectedLevel % 3 != 0)
			flameEffects.gameObject.SetActive (true);
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager>();
		// The count grows by band: level 5 gives 25, level 10 gives 5*10+10 = 60, and level 14
		// gives 5*14+28 = 98.
		if (GameRecord.SelectedLevel < 8)
			GameRecord.tolalEnemies = GameRecord.SelectedLevel * 5;
		else if(GameRecord.SelectedLevel >= 8 &&GameRecord.SelectedLevel <= 12){
			GameRecord.tolalEnemies = (GameRecord.SelectedLevel * 5) + GameRecord.SelectedLevel;
		}
		else if(GameRecord.SelectedLevel >12)
			GameRecord.tolalEnemies = (GameRecord.SelectedLevel * 5) + (GameRecord.SelectedLevel * 2);
		GenrateEnemy ();
	}
	void Update(){
		if(GameRecord.gameStarts && !GameRecord.gamePaused && !GameRecord.gameFailed && !GameRecord.gameCompleted){
			
		}
	}
	/// <summary>
	/// Each call restores both vehicle healths to 100 and re-applies the band's vehicle visibility
	/// and flags, so a destroyed vehicle returns with the next wave.
	/// </summary>
	public void GenrateEnemy(){
		tankhealth = 100;
		HelicopHealth = 100;

		if (GameRecord.SelectedLevel < 8) {
			halicoptor.gameObject.SetActive (false);
			tanker.gameObject.SetActive (false);
			GameRecord.HeliFlag = false;
			GameRecord.TankFlag = false;
		} else if (GameRecord.SelectedLevel >= 8 && GameRecord.SelectedLevel <= 12) {
			halicoptor.gameObject.SetActive (true);
			tanker.gameObject.SetActive (false);
			GameRecord.HeliFlag = true;
			GameRecord.TankFlag = false;
		} else if (GameRecord.SelectedLevel > 12) {
			halicoptor.gameObject.SetActive (true);
			tanker.gameObject.SetActive (true);
			GameRecord.HeliFlag = true;
			GameRecord.TankFlag = true;
		}


		if(GameRecord.SelectedLevel >= 4){
			// index is kept between calls and wraps back to 1 before use, so waves cycle through
			// Enemypos entries 1 to 9. Enemypos therefore needs at least ten elements.
			for (int i = 1; i <= 5; i++) {
				if (index >= 10)
					index = 1;

				// Of the five spawns, i = 4 and i = 5 become Enemy2. They start 10 to 20 units
				// above the point and are sent down to it.
				if (i % 4 == 0 || i % 5 == 0) {
					Enmy2 = Instantiate (Enemy2, new Vector3(Enemypos[index].transform.position.x,Enemypos[index].transform.position.y + Random.Range(10f,20f), Enemypos[index].transform.position.z), Enemypos[index].transform.rotation) as GameObject;
					Enmy2.GetComponent<enemy> ().enemytype = 1;
					Enmy2.GetComponent<enemy> ().MoveToGround (Enemypos[index].transform.position);
				} else {
					Enmy = Instantiate (Enemy1,Enemypos[index].transform.position, Enemypos[index].transform.rotation) as GameObject;
				}
				index++;
			}
		} else {
			for (int i = 1; i <= 5; i++) {
				if (index >= 10)
					index = 1;
				Enmy = Instantiate (Enemy1,Enemypos[index].transform.position, Enemypos[index].transform.rotation) as GameObject;
				index++;
			}
		}	
	}

	/// <summary>
	/// Damage only finishes the tank once health falls to zero or below. Health is clamped at zero,
	/// and the tank is hidden and moved back to where it stood at Start.
	/// </summary>
	public void receiveDamageforTank(int h){
		tankhealth -= h;
		if (tankhealth <= 0) {
			GameRecord.tolalEnemies--;
			tankhealth = 0;
			tanker.gameObject.SetActive (false);
			tanker.transform.position = tankpos;
			GameRecord.TankFlag = true;
			if (GameRecord.tolalEnemies <= 0) {
				GameRecord.gameCompleted = true;
				if (FindObjectOfType<UIController> ())
					FindObjectOfType<UIController> ().MissionCompleted ();
			} else if (GameRecord.tolalEnemies >= 5 && GameRecord.tolalEnemies % 5 == 0 && GameRecord.SelectedLevel < 8) {
				GenrateEnemy ();
			} else if (GameRecord.tolalEnemies >= 6 && GameRecord.tolalEnemies % 6 == 0 && GameRecord.SelectedLevel >= 8 && GameRecord.SelectedLevel <= 12) {
				GenrateEnemy ();
			} else if (GameRecord.tolalEnemies >= 7 && GameRecord.tolalEnemies % 7 == 0 && GameRecord.SelectedLevel > 12) {
				GenrateEnemy ();
			}
		}
	}

	/// <summary>
	/// Follows the same steps as receiveDamageforTank, applied to the helicopter and its saved
	/// start position.
	/// </summary>
	public void receiveDamageforHelicop(int h){
		HelicopHealth -= h;
		Debug.Log ("damage sent" + h);
		Debug.Log ("Helim health remaining" +  HelicopHealth);
		if (HelicopHealth <= 0) {
			GameRecord.tolalEnemies--;
			HelicopHealth = 0;
			halicoptor.gameObject.SetActive (false);
			halicoptor.transform.position = helicopterpos;
			GameRecord.HeliFlag = true;
			if (GameRecord.tolalEnemies <= 0) {
				GameRecord.gameCompleted = true;
				if (FindObjectOfType<UIController> ())
					FindObjectOfType<UIController> ().MissionCompleted ();
			} else if (GameRecord.tolalEnemies >= 5 && GameRecord.tolalEnemies % 5 == 0 && GameRecord.SelectedLevel < 8) {
				GenrateEnemy ();
			} else if (GameRecord.tolalEnemies >= 6 && GameRecord.tolalEnemies % 6 == 0 && GameRecord.SelectedLevel >= 8 && GameRecord.SelectedLevel <= 12) {
				GenrateEnemy ();
			} else if (GameRecord.tolalEnemies >= 7 && GameRecord.tolalEnemies % 7 == 0 && GameRecord.SelectedLevel > 12) {
				GenrateEnemy ();
			}
		}
	}
}
