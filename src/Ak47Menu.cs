/*
 * Builds the AK47 store page's buttons from the shared StoreRecord and GameRecord values, and
 * moves between menu pages. To move, it clones a prefab from Resources under the "Canvas" object
 * and then destroys this page. Awake picks the button state before any click can happen. Start
 * caches the sound manager found by tag, and every click handler except the buy and equip ones
 * uses that cache for its button sound. Buying and equipping write back to StoreRecord, so a later
 * copy of this page opens in the same state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store page for the AK47, store index 4. It shows exactly one of Buy, Equip or Equipped.
/// </summary>
public class Ak47Menu : MonoBehaviour {
	
	private soundManager _refsoundManager;
	/// <summary>
	/// Store slot of this weapon. It is compared with StoreRecord.EquipedGun to find the equipped
	/// state and with StoreRecord.UnlockedWeapon to decide whether the gun may be bought.
	/// </summary>
	int index = 4;
	public Button BuyButton;
	public Button EquipedButton;
	public Button EquipButton;
	void Awake(){

		// Tested first, so the equipped state wins whatever Ak47Bought holds. The Equipped button
		// is made non-interactive so it cannot be clicked.
		if (index == StoreRecord.EquipedGun) {
			EquipedButton.gameObject.SetActive (true);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (false);
			EquipedButton.interactable = false;
		} 
		
		else if (StoreRecord.Ak47Bought == 1 && index != StoreRecord.EquipedGun)
		{
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (true);
			BuyButton.gameObject.SetActive (false);
		}
		
		else
		{
			// Reached when the gun is neither equipped nor bought (Ak47Bought other than 1), so
			// only Buy is offered.
			EquipedButton.gameObject.SetActive (false);
			EquipButton.gameObject.SetActive (false);
			BuyButton.gameObject.SetActive (true);
		}
		
		
	}
	
	void Start () {
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PistolButton()
	{
		_refsoundManager.PlayBtnSound ();
		// Each navigation handler plays the click sound, clones the named Resources prefab and
		// parents it to "Canvas". It then sets the clone's local position and scale to (1,1,1) and
		// destroys this page object.
		GameObject clone = Instantiate (Resources.Load ("9mmMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
		
	}
	
	public void SniperButton()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("SniperMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
		
	}
	public void MiniGunButton()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("MiniGunMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
		
	}
	
	public void Ak47Button()
	{
		_refsoundManager.PlayBtnSound ();
		// Loads a fresh copy of this same page, which runs Awake again and rebuilds the button
		// state.
		GameObject clone = Instantiate (Resources.Load ("Ak47Menu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}
	
	public void BazukaButton()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("BazukaMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}
	
	public void BuyButtonFunc()
	{
		// A weapon can be bought only once its index is at most StoreRecord.UnlockedWeapon, which
		// level completion raises; for example, UnlockedWeapon 3 keeps index 4 locked.
		if (index <= StoreRecord.UnlockedWeapon)
		{
			// The price is 500 coins. With 620 coins the purchase leaves 120, while 499 falls
			// through to the insufficient-coins log and changes nothing.
			if (GameRecord.CollectedCoins >= 500)
			{

				
				// Marks the gun as owned before switching to the Equip state, so Awake on a later
				// copy of this page shows Equip instead of Buy.
				StoreRecord.Ak47Bought = 1;
				GameRecord.CollectedCoins -= 500;
				
				EquipedButton.gameObject.SetActive (false);
				EquipButton.gameObject.SetActive (true);
				BuyButton.gameObject.SetActive (false);
				
			}
			
			else
			{
				//display if you have insufficient gold coins.
				Debug.Log ("Sorry!! Insufficient Coins");
				
			}
		}
		else
			Debug.Log ("Sorry!! Weapon is locked");
		
	}
	
	public void EquipButtonFunc()
	{
		Debug.Log ("Now you have equiped Ak47");
		// Stores this page's index as the equipped gun, which Awake compares against when the page
		// is built again.
		StoreRecord.EquipedGun = index;
		
		// BuyButton is left alone because it is already hidden in every state where Equip is
		// visible.
		EquipedButton.gameObject.SetActive (true);
		EquipButton.gameObject.SetActive (false);
		EquipedButton.interactable = false;
	}

	public void BackButton()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("StoreMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void UpgradeButton()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("UpgradeAk47Menu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void BuyBulletsFunction()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("BuyBulletsAk47"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}
}
