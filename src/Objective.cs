using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Intro panel showing the level's goal. Music stays off until the player taps, and the tap starts
/// the game.
/// </summary>
public class Objective : MonoBehaviour {

	soundManager _refsoundManager;
	public Text discription;
		// Use this for initialization
		void Start () {

				_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager> ();
				PlayerPrefs.SetInt ("Music", 0);
				if (_refsoundManager != null) {
						_refsoundManager.BgMusic ();
				}
				if (GameRecord.SelectedLevel < 8) {
						// The level number shown is the level within its mission, 1 to 5. The kill
						// target grows in steps: level 3 needs 15, level 10 needs 60, level 13
						// needs 91.
						discription.text = "LEVEL " + ((GameRecord.SelectedLevel - 1) % 5 + 1).ToString () + 
								"\nELIMINATE " + (GameRecord.SelectedLevel * 5).ToString () + 
								" ENEMIES";
				} else if (GameRecord.SelectedLevel >= 8 && GameRecord.SelectedLevel <= 12) {
						discription.text = "LEVEL " + ((GameRecord.SelectedLevel - 1) % 5 + 1).ToString () + 
								"\nELIMINATE " + (GameRecord.SelectedLevel * 5 + GameRecord.SelectedLevel).ToString () + 
								" ENEMIES";
				} else if (GameRecord.SelectedLevel > 12) {
						discription.text = "LEVEL " + ((GameRecord.SelectedLevel - 1) % 5 + 1).ToString () + 
								"\nELIMINATE " + (GameRecord.SelectedLevel * 5 + GameRecord.SelectedLevel * 2).ToString () + 
								" ENEMIES";
				}

				

		}
	
		// Update is called once per frame
		void Update () {
		
		}

	public void tapButton()
	{
		PlayerPrefs.SetInt ("Music", 1);
		if (_refsoundManager != null) {
			_refsoundManager.BgMusic ();
		}
		// The counter is raised once per level start.
		GameRecord.videoCounter++;
		GameRecord.gameStarts = true;
		// Removing the panel is what clears the screen. gameStarts lets Tank begin updating.
		Destroy (gameObject);
	}

  
}
