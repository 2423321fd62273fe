using UnityEngine;
using UnityEngine.UI;

public class MainScreenMenu : MonoBehaviour 
{
    public Text XpBar;
	public Text	MoneyBar;
	public Text	GoldBar;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshed each frame, so the labels follow changes made anywhere else.
		XpBar.text=GameRecord.CalculatedXp.ToString();
		GoldBar.text = StoreRecord.CollectedGold.ToString();
		MoneyBar.text = GameRecord.CollectedCoins.ToString();
		// Pressing P erases all saved progress at once.
		if(Input.GetKeyDown(KeyCode.P))
		{
			PlayerPrefs.DeleteAll();
		}
	}
}
