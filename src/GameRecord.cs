/*
 * Keeps shared game state in one place: constants for store links and counts, static flags that
 * live only in memory for the running session, and static properties that read and write
 * PlayerPrefs so their values survive restarts. A getter returns its default when the key has
 * never been set. Guarded setters drop any value that fails their check and keep the old stored
 * one; for example, SelectedLevel = 16 is ignored because TotlalLevels is 15.
 */
using UnityEngine;

public class GameRecord  {

public const string rateUS = "https://play.google.com/store/apps/details?id=com.example.sniper";
public const string share  ="https://www.google.com/";
public const string MoreGames = "https://play.google.com/store/apps/developer?id=Example+Studio";
public const int TotlalLevels = 15;
public const int LevelsPermission = 5;
public const int TotalMissions =3;
/// <summary>
/// These flags are not saved to PlayerPrefs; all of them start false except Intimecompleted and
/// RateUsFlag, which start true.
/// </summary>
public static bool gameStarts;
public static bool gameFailed;
public static bool gameCompleted;
public static bool gamePaused;
public static bool storeFlag;
public static bool levelflag;
public static bool Swapflag;
public static bool isFired ;
public static bool HeliFlag;
public static bool TankFlag;
public static bool isZoomed;
public static bool GamePlayed;
public static bool Intimecompleted = true;
public static bool RateUsFlag = true;

	/// <summary>
	/// Gets or sets the video counter.
	/// </summary>
	/// <value>The video counter.</value>
	public static int videoCounter
	{
		get{return PlayerPrefs.GetInt ("videoCounter", 0);}
		// Only values up to 4 are stored, so incrementing past 4 leaves the counter at 4.
		set{ if(value <= 4){ PlayerPrefs.SetInt ("videoCounter", value); }	}
	}

	public static int CollectedCoins
	{
		get{return PlayerPrefs.GetInt ("CollectedCoins", 100);}
		// A fresh save starts with 100 coins; a negative value is dropped, so the balance never
		// goes below zero through this setter.
		set{ if(value >= 0){ PlayerPrefs.SetInt ("CollectedCoins", value); }	}
	}


	public static float Health
	{
		get{return PlayerPrefs.GetFloat ("Health", 1);}
		set{ if(value >= 0){ PlayerPrefs.SetFloat ("Health", value); }	}
	}


	public static int tolalEnemies
	{
		get{return PlayerPrefs.GetInt ("tolalEnemies", 0);}
		set{PlayerPrefs.SetInt ("tolalEnemies", value);	}
	}

	public static int CalculatedXp
	{
		get{return PlayerPrefs.GetInt ("CalculatedXp", 0);}
		set{PlayerPrefs.SetInt ("CalculatedXp", value);	}
	}

	public static int SelectedMission
	{
		get{return PlayerPrefs.GetInt ("SelectedMission", 1);}
		set{ if(value <= TotalMissions){ PlayerPrefs.SetInt ("SelectedMission", value); }	}
	}

	public static int SelectedLevel
		{
			get{return PlayerPrefs.GetInt ("SelectedLevel", 1);}
			set{ if(value <= TotlalLevels){ PlayerPrefs.SetInt ("SelectedLevel", value); }	}
		}
	
   public static int OpenedLevel
		{
			get{return PlayerPrefs.GetInt ("OpenedLevel", 1);}
			set{ if(value <= TotlalLevels){ PlayerPrefs.SetInt ("OpenedLevel", value); }	}
		}
	
	public static int LevelInvoked
		{
			get{return PlayerPrefs.GetInt ("LevelInvoked", 1);}
			set{ if(value <= TotlalLevels){ PlayerPrefs.SetInt ("LevelInvoked", value); }	}
		}

	public static int SelectedGun
	{
		get{return PlayerPrefs.GetInt ("SelectedGun", 0);}
		// The cap comes from StoreRecord.totalWeapons, which is 5, so this index shares its range
		// with the store's weapon setters.
		set{ if(value <= StoreRecord.totalWeapons){ PlayerPrefs.SetInt ("SelectedGun", value); }	}
	}
	public static int AimInvoker
	{
		get{return PlayerPrefs.GetInt ("AimInvoker", 0);}
		set{ if(value <= 2){ PlayerPrefs.SetInt ("AimInvoker", value); }	}
	}
	public static int FireButton
	{
		get{return PlayerPrefs.GetInt ("FireButton", 0);}
		set{ if(value <= 2){ PlayerPrefs.SetInt ("FireButton", value); }	}
	}
public static int ReloadButton
	{
		get{return PlayerPrefs.GetInt ("ReloadButton", 0);}
		// Only 0 and 1 are accepted here and in SwithButton, Enemy and StopGame; any other value
		// is ignored and the stored one stays.
		set{ if(value ==1 ||  value==0){ PlayerPrefs.SetInt ("ReloadButton", value); }	}
}
public static int SwithButton
	{
		get{return PlayerPrefs.GetInt ("SwithButton", 0);}
		set{ if(value ==1 ||  value==0){ PlayerPrefs.SetInt ("SwithButton", value); }	}
}

public static int Position
	{
		get{return PlayerPrefs.GetInt ("Position", 1);}

		set{PlayerPrefs.SetInt ("Position", value);}
	}

	public static int Enemy
	{
		get{return PlayerPrefs.GetInt ("Enemy", 0);}
		set{ if(value ==1 ||  value==0){ PlayerPrefs.SetInt ("Enemy", value); }	}
	}

	public static int StopGame
	{
		get{return PlayerPrefs.GetInt ("StopGame", 0);}
		set{ if(value ==1 ||  value==0){ PlayerPrefs.SetInt ("StopGame", value); }	}
	}




void Start () 
	{}
	
	void Update () 
	{}
}
