/*
 * Runs the store panel for one weapon, identified by index 5, showing a buy, equip or equipped
 * button chosen from StoreRecord. Awake picks the button from EquipedGun and BazukaBought.
 * BuyButtonFunc checks the unlock level and coins before marking the weapon bought, and
 * EquipButtonFunc writes index into StoreRecord.EquipedGun. The other public methods replace this
 * panel with another prefab under the Canvas and use the sound manager found in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BazukaMenu : MonoBehaviour
{
	private soundManager _refsoundManager;
	public Button BuyButton;
	public Button EquipedButton;
	public Button EquipButton;
	/// <summary>
	/// Identifies this weapon: it is stored in StoreRecord.EquipedGun when equipped and compared
	/// with StoreRecord.UnlockedWeapon when buying.
	/// </summary>
	int index = 5;
	// Use this for initialization
	void Awake ()
	{
		// The equipped check comes first and does not read BazukaBought, so a matching EquipedGun
		// alone shows the disabled equipped button. Otherwise a BazukaBought of 1 shows equip, and
		// any other value shows buy.
		if (index == StoreRecord.EquipedGun) {
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		} else if (StoreRecord.BazukaBought == 1 && index != StoreRecord.EquipedGun) {
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		} else {
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Found here, not in Awake. The navigation handlers call it, so they need Start to have run.
	/// </summary>
	void Start ()
	{
	
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Each navigation method loads the named prefab from Resources, parents it under Canvas and
	/// destroys this panel. Reparenting through transform.parent keeps the world transform, so
	/// local position and scale are reset afterwards.
	/// </summary>
	public void PistolButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("9mmMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void SniperButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("SniperMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void MiniGunButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("MiniGunMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void Ak47Button ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("Ak47Menu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Opens a fresh copy of this same menu prefab. Its Awake runs again and rebuilds the button
	/// state from StoreRecord.
	/// </summary>
	public void BazukaButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("BazukaMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void BuyButtonFunc ()
	{
		
		// There are two gates. The weapon must be unlocked, meaning UnlockedWeapon is at least 5,
		// and coins must reach Weapon5Cost. With UnlockedWeapon 5, 1000 coins and a cost of 800,
		// coins drop to 200 and the equip button appears. With UnlockedWeapon 4, only the locked
		// message is logged. A failure at either gate changes no state.
		if (index <= StoreRecord.UnlockedWeapon) {
			if (GameRecord.CollectedCoins >= StoreRecord.Weapon5Cost) {

				StoreRecord.BazukaBought = 1;
				GameRecord.CollectedCoins = GameRecord.CollectedCoins - StoreRecord.Weapon5Cost;
				EquipedButton.gameObject.SetActive (false);
				EquipButton.gameObject.SetActive (true);
				BuyButton.gameObject.SetActive (false);
			} else {
				Debug.Log ("Sorry!! Insufficient Coins");

			}
		} else {
			Debug.Log ("Sorry!! Weapon is locked");


		}

	}

	/// <summary>
	/// Writes this weapon's index as the equipped gun and swaps to the disabled equipped button;
	/// BuyButton's visibility is left as it is.
	/// </summary>
	public void EquipButtonFunc ()
	{
		Debug.Log ("Now you have equiped Bazuka");
		StoreRecord.EquipedGun = index;
		EquipedButton.gameObject.SetActive (true);
		EquipButton.gameObject.SetActive (false);
		EquipedButton.interactable = false;

	}

	public void BackButton ()
	{
		_refsoundManager.PlayBtnSound ();
		// Returns to the StoreMenu prefab by the same pattern as the other navigation methods.
		GameObject LoadSubMenu = Instantiate (Resources.Load ("StoreMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void UpgradeButton ()
	{
		_refsoundManager.PlayBtnSound ();
		// Opens the UpgradeBazukaMenu prefab by the same pattern.
		GameObject LoadSubMenu = Instantiate (Resources.Load ("UpgradeBazukaMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void BuyBulletsFunction ()
	{
		_refsoundManager.PlayBtnSound ();
		// Opens the BuyBulletsBazuka prefab by the same pattern.
		GameObject LoadSubMenu = Instantiate (Resources.Load ("BuyBulletsBazuka"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

}
