/*
 * Shows the mission-complete result and records the rewards when the screen starts. If this was
 * the highest opened level and not the last one, it opens the next level and may unlock a weapon.
 * It awards gold for finishing in time, XP for ending with health of 50 or more, and coins every
 * time. On mission 2 that is 10 gold, 2 XP and 600 coins. Each button shows an interstitial ad,
 * clears the game-state flags and loads a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionComplete : MonoBehaviour {
	public Image star1_1;
	public Image star1_2;
	public Image star2_1;
	public Image star2_2;
    public Text money;    
    public Text gold;
    public Text xp;

	GunController _GunController;
	soundManager _refsoundManager;
	// Use this for initialization
	void Start () {
		_refsoundManager=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();

    	if (GameRecord.SelectedLevel==GameRecord.OpenedLevel && GameRecord.OpenedLevel<GameRecord.TotlalLevels) 
		{	
			GameRecord.OpenedLevel++;
			// Each time the opened level reaches the threshold, the threshold rises by 2 and one
			// more weapon is unlocked; with the threshold at 3, reaching level 3 unlocks a weapon
			// and moves the threshold to 5.
			if(GameRecord.OpenedLevel>=StoreRecord.WeaponUnLockLevel)
			{
				Debug.Log("Weapon Unlocked");
				StoreRecord.WeaponUnLockLevel+=2;
				StoreRecord.UnlockedWeapon++;
			}
			Debug.Log("Level Unlocked");
		}  
	if(GameRecord.Intimecompleted)
	{
		star1_1.gameObject.SetActive(true);
		star1_2.gameObject.SetActive(false);
		gold.text=((GameRecord.SelectedMission)*5).ToString();
		StoreRecord.CollectedGold+=(GameRecord.SelectedMission)*5;
	}
	else
	{
		star1_1.gameObject.SetActive(false);
		star1_2.gameObject.SetActive(true);
		gold.text="0";
		// Setting the flag back to true means the next play starts with the in-time state set
		// again.
		GameRecord.Intimecompleted=true;
	}
	if(GameRecord.Health>=50)
	{
		star2_1.gameObject.SetActive(true);
		star2_2.gameObject.SetActive(false);
		xp.text=GameRecord.SelectedMission.ToString();
		GameRecord.CalculatedXp+=GameRecord.SelectedMission;
	}
	else
	{
		star2_1.gameObject.SetActive(false);
		star2_2.gameObject.SetActive(true);
		xp.text="0";
	}
    	money.text = ((GameRecord.SelectedMission)*300).ToString();
		GameRecord.CollectedCoins+=((GameRecord.SelectedMission)*300);

		_GunController=FindObjectOfType<GunController>();


	}	
	
	// Update is called once per frame
	void Update () {

		
	}
	public void Home()
	{
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();		
		GameRecord.GamePlayed=true;
		GameRecord.LevelInvoked=1;
		ResetValues();
		Application.LoadLevel("Scene01");
		
	}
	/// <summary>
	/// Reloads the current scene with SelectedLevel unchanged, so the same level is played again.
	/// </summary>
	public void Replay()
	{
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();        		
		ResetValues();
		Application.LoadLevel(Application.loadedLevel);	
		
	}
    /// <summary>
    /// CompleteLevel must run before the reload, because the reloaded scene reads the advanced
    /// SelectedLevel and SelectedMission.
    /// </summary>
    public void Next()
    {
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();		
        CompleteLevel();
        ResetValues();
        Application.LoadLevel(Application.loadedLevel);
    }
	/// <summary>
	/// Clears the static game-state flags so that the reloaded scene starts in the not-started
	/// state.
	/// </summary>
	void ResetValues()
	{
		GameRecord.gamePaused = false;
		GameRecord.gameFailed = false;
		GameRecord.gameCompleted = false;
		GameRecord.gameStarts = false;
	}
	public void CompleteLevel()
	{		
		if ( GameRecord.SelectedLevel == GameRecord.TotlalLevels)  // 3 mission and 5 sub levels each
		{
			Debug.Log("Congratulations!! all missions and their levels are completed !!");
		}		
		else if (GameRecord.SelectedLevel < GameRecord.TotlalLevels) // 3 mission and 5 sub levels each
		{
			// Levels are numbered across missions, five per mission, so the last level of mission
			// m is m*5. Finishing level 5 of mission 1 moves play to mission 2, level 6.
			if(GameRecord.SelectedLevel==(GameRecord.SelectedMission * 5) && GameRecord.SelectedMission < GameRecord.TotalMissions) // 3 mission and 5 sub levels each
			{
				GameRecord.SelectedMission += 1;
			}
			 GameRecord.SelectedLevel += 1;  
			 Debug.Log("Level" +GameRecord.SelectedLevel%5 + " of mission "+ GameRecord.SelectedMission+" is loaded");
		}
	}

}
