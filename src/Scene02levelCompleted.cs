/*
 * Advances the shared GameRecord level and mission counters after a level is finished, and returns
 * to Scene01 with level 1 selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scene02levelCompleted : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButton(){
		GameRecord.SelectedLevel = 1;
		Application.LoadLevel ("Scene01");
	}

	public void UpdateLevelRecord(){
		// Only finishing the newest opened level unlocks anything; replaying an older level just
		// moves the selection forward.
		if (GameRecord.SelectedLevel == GameRecord.OpenedLevel) {
			if(GameRecord.OpenedLevel == GameRecord.TotlalLevels){
				Debug.Log ("Congratulations!! all missions and their levels are completed !!");
			}
			else
			{
				// Each unlock moves the next threshold 3 levels later and raises
				// StoreRecord.UnlockedWeapon, which gates buying on the store pages.
				if(GameRecord.OpenedLevel >= StoreRecord.WeaponUnLockLevel)
				{
					Debug.Log ("weapon Unlocked");
					StoreRecord.WeaponUnLockLevel += 3;
					StoreRecord.UnlockedWeapon++;
				}
				GameRecord.OpenedLevel++;
				GameRecord.SelectedLevel++;
				Debug.Log ("Congratulations!! level"+GameRecord.OpenedLevel%5+" of mission"+ GameRecord.SelectedMission+"is unlocked");
				// Multiples of 5 are stepped over. With mission 1, finishing level 4 gives 5,
				// which equals 1*5, so both counters go to 6 and the mission becomes 2 if missions
				// remain.
				if(GameRecord.OpenedLevel == GameRecord.SelectedMission*5){
					GameRecord.OpenedLevel++;
					GameRecord.SelectedLevel++;
					if(GameRecord.SelectedMission < GameRecord.TotalMissions){
						GameRecord.SelectedMission++;
						Debug.Log ("Mission"+GameRecord.SelectedMission+" is unlocked");
					}
				}
			}

		}
		else
		{
			GameRecord.SelectedLevel++;
			Debug.Log ("Level"+GameRecord.SelectedLevel%5+" of mission "+GameRecord.SelectedMission +" is loaded");
			if(GameRecord.SelectedLevel == GameRecord.SelectedMission*5){
				GameRecord.SelectedMission++;
			}
		}
	}
}
