/*
 * Handles the buttons on the mission-failed screen. Each one shows an interstitial ad, sets the
 * enemy count to five per level number, clears the game-state flags and loads a scene; level 3,
 * for example, gives 15 enemies. Replay reloads the current scene, while Home and Store load
 * Scene01. Store also sets storeFlag.
 */
using UnityEngine;

public class MissionFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public  void Replay()
	{
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();        		
		GameRecord.tolalEnemies=GameRecord.SelectedLevel*5;
		Destroy(this.gameObject);
		ResetValues();
		Application.LoadLevel(Application.loadedLevel);
		
	}
	public void Home()
	{
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();		
		GameRecord.GamePlayed=true;
		GameRecord.tolalEnemies=GameRecord.SelectedLevel*5;
		GameRecord.LevelInvoked=1;
		ResetValues();

		Application.LoadLevel("Scene01");
		
	}
	
	public void Store()
	{
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();		
		GameRecord.tolalEnemies=GameRecord.SelectedLevel*5;
		GameRecord.LevelInvoked=1;
		GameRecord.storeFlag=true;
		ResetValues();
        Application.LoadLevel("Scene01");
	}
	void ResetValues()
	{
		GameRecord.gamePaused = false;
		GameRecord.gameFailed = false;
		GameRecord.gameCompleted = false;
		GameRecord.gameStarts = false;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
