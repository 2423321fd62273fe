/*
 * Drives an armor store panel with three armors, each shown by a buy, equip or equipped button
 * chosen from StoreRecord flags. Awake shows the first background and sets up the first armor's
 * buttons, and button1, button2 and button3 each switch background and refresh one armor's
 * buttons. Buy methods check and deduct coins from GameRecord and gold from StoreRecord, equip
 * methods write StoreRecord.EquipedArmor, and Update keeps the price labels in step with
 * StoreRecord. Navigation methods replace this panel with another prefab under the Canvas and
 * destroy it. The sound manager is found in Start, so the public handlers need Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmorPrefab : MonoBehaviour
{

	/// <summary>
	/// Looked up by tag in Start and used by every public handler; if no object carries the
	/// SoundManager tag, the GetComponent call on the null result throws.
	/// </summary>
	private soundManager _refsoundManager;
	/// <summary>
	/// Backgrounds switched by the selector methods and Awake. Their loops start at element 1 and
	/// Awake activates element 1, so the array needs at least two entries.
	/// </summary>
	public Image[] BGs;
	/// <summary>
	/// Shown when a purchase fails for lack of coins or gold, and hidden again by okbutton and at
	/// Start.
	/// </summary>
	public Image Moneypopup;
	/// <summary>
	/// Each armor has a buy, an equip and an equipped button. The methods below show one of the
	/// three and hide the others, choosing from the armor's bought flag and the EquipedArmor value.
	/// </summary>
	public Button buyButtonbuler;
	public Button buyButtonSculer;
	public Button buyButtonparma;
	public Button equipButtonbuler;
	public Button equipButtonSculer;
	public Button equipButtonparma;
	public Button equipedButtonbuler;
	public Button equipedButtonSculer;
	public Button equipedButtonparma;
	/// <summary>
	/// Coin cost labels for armors 1 to 3, rewritten every frame in Update.
	/// </summary>
	public Text arm1cost;
	public Text arm2cost;
	public Text arm3cost;
	/// <summary>
	/// Gold cost labels, rewritten alongside the coin labels.
	/// </summary>
	public Text arm1Goldcost;
	public Text arm2Goldcost;
	public Text arm3Goldcost;
	// Use this for initialization
	void Start ()
	{
		// Hidden at start so it appears only after a failed purchase.
		Moneypopup.gameObject.SetActive (false);
		_refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Prices are rewritten every frame from the StoreRecord costs that Armor1BuyButton,
		// Armor2BuyButton and Armor3BuyButton check and deduct.
		arm1cost.text = StoreRecord.Armor1Cost.ToString ();
		arm2cost.text = StoreRecord.Armor2Cost.ToString ();
		arm3cost.text = StoreRecord.Armor3Cost.ToString ();
		arm1Goldcost.text = StoreRecord.Armor1GoldCost.ToString ();
		arm2Goldcost.text = StoreRecord.Armor2GoldCost.ToString ();
		arm3Goldcost.text = StoreRecord.Armor3GoldCost.ToString ();
	}
	/// <summary>
	/// Selects armor 1. After the backgrounds from element 1 upward are hidden, index picks the one
	/// to show; an index outside the array throws. Bought and equipped (EquipedArmor 1) shows the
	/// disabled equipped button, bought but not equipped shows equip, and not bought shows buy. A
	/// bought flag other than 0 or 1 matches no branch and leaves the buttons as they were.
	/// </summary>
	public void button1 (int index)
	{
		_refsoundManager.PlayBtnSound ();
		for (int a = 1; a < BGs.Length; a++) {
			BGs [a].gameObject.SetActive (false);
		}
		BGs [index].gameObject.SetActive (true);
		if (StoreRecord.boughtArmorBuller == 1 && StoreRecord.EquipedArmor == 1) {
			buyButtonbuler.gameObject.SetActive (false);
			equipButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.gameObject.SetActive (true);
			equipedButtonbuler.interactable = false;
		} else if (StoreRecord.boughtArmorBuller == 1 && StoreRecord.EquipedArmor != 1) {
			buyButtonbuler.gameObject.SetActive (false);
			equipButtonbuler.gameObject.SetActive (true);
			equipedButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.interactable = false;
		} else if (StoreRecord.boughtArmorBuller == 0) {
			buyButtonbuler.gameObject.SetActive (true);
			equipButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.interactable = false;
		}
	}

	/// <summary>
	/// Same steps as button1 for armor 2, using boughtArmorScutum and EquipedArmor value 2.
	/// </summary>
	public void button2 (int index)
	{
		_refsoundManager.PlayBtnSound ();
		for (int a = 1; a < BGs.Length; a++) {
			BGs [a].gameObject.SetActive (false);
		}
		BGs [index].gameObject.SetActive (true);
		if (StoreRecord.boughtArmorScutum == 1 && StoreRecord.EquipedArmor == 2) {
			buyButtonSculer.gameObject.SetActive (false);
			equipButtonSculer.gameObject.SetActive (false);
			equipedButtonSculer.gameObject.SetActive (true);
			equipedButtonSculer.interactable = false;
		} else if (StoreRecord.boughtArmorScutum == 1 && StoreRecord.EquipedArmor != 2) {
			buyButtonSculer.gameObject.SetActive (false);
			equipButtonSculer.gameObject.SetActive (true);
			equipedButtonSculer.gameObject.SetActive (false);
			equipedButtonSculer.interactable = false;
		} else if (StoreRecord.boughtArmorScutum == 0) {
			buyButtonSculer.gameObject.SetActive (true);
			equipButtonSculer.gameObject.SetActive (false);
			equipedButtonSculer.gameObject.SetActive (false);
			equipedButtonSculer.interactable = false;
		}
	}
		
	/// <summary>
	/// Same steps as button1 for armor 3, using boughtArmorParma and EquipedArmor value 3.
	/// </summary>
	public void button3 (int index)
	{
		_refsoundManager.PlayBtnSound ();
		for (int a = 1; a < BGs.Length; a++) {
			BGs [a].gameObject.SetActive (false);
		}
		BGs [index].gameObject.SetActive (true);
		if (StoreRecord.boughtArmorParma == 1 && StoreRecord.EquipedArmor == 3) {
			buyButtonparma.gameObject.SetActive (false);
			equipButtonparma.gameObject.SetActive (false);
			equipedButtonparma.gameObject.SetActive (true);
			equipedButtonparma.interactable = false;
		} else if (StoreRecord.boughtArmorParma == 1 && StoreRecord.EquipedArmor != 3) {
			buyButtonparma.gameObject.SetActive (false);
			equipButtonparma.gameObject.SetActive (true);
			equipedButtonparma.gameObject.SetActive (false);
			equipedButtonparma.interactable = false;
		} else if (StoreRecord.boughtArmorParma == 0) {
			buyButtonparma.gameObject.SetActive (true);
			equipButtonparma.gameObject.SetActive (false);
			equipedButtonparma.gameObject.SetActive (false);
			equipedButtonparma.interactable = false;
		}
	}

	/// <summary>
	/// Runs before Start, so it plays no sound. It shows BGs[1] and sets armor 1's buttons exactly
	/// as button1 does; armors 2 and 3 keep their scene state until their selector is pressed.
	/// </summary>
	void Awake ()
	{
		for (int a = 1; a < BGs.Length; a++) {
			BGs [a].gameObject.SetActive (false);
		}
		BGs [1].gameObject.SetActive (true);
		if (StoreRecord.boughtArmorBuller == 1 && StoreRecord.EquipedArmor == 1) {
			buyButtonbuler.gameObject.SetActive (false);
			equipButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.gameObject.SetActive (true);
			equipedButtonbuler.interactable = false;
		} else if (StoreRecord.boughtArmorBuller == 1 && StoreRecord.EquipedArmor != 1) {
			buyButtonbuler.gameObject.SetActive (false);
			equipButtonbuler.gameObject.SetActive (true);
			equipedButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.interactable = false;
		} else if (StoreRecord.boughtArmorBuller == 0) {
			buyButtonbuler.gameObject.SetActive (true);
			equipButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.interactable = false;
		}
	}

	/// <summary>
	/// Each navigation method loads the named prefab from Resources, instantiates it, parents it
	/// under the object named Canvas and destroys this panel. Setting transform.parent keeps the
	/// world transform, so local position and scale are set afterwards to place the new panel and
	/// undo any scale change from reparenting.
	/// </summary>
	public void MedikitButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("health"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void GoldButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("GoldMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void GunButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("Guns"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	/// <summary>
	/// The interstitial ad is requested through the component on the object named GPA before the
	/// mission menu is built. If GPA is missing, the call throws and no menu is created.
	/// </summary>
	public void NextButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject.Find ("GPA").GetComponent<GoogleMobileAdsImplement> ().ShowInterstitial ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("MissionMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Same steps as NextButton, but loads the main menu.
	/// </summary>
	public void BackButton ()
	{
		_refsoundManager.PlayBtnSound ();
		GameObject.Find ("GPA").GetComponent<GoogleMobileAdsImplement> ().ShowInterstitial ();
		GameObject LoadSubMenu = Instantiate (Resources.Load ("MainMenu"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
		LoadSubMenu.transform.parent = GameObject.Find ("Canvas").transform;
		LoadSubMenu.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		LoadSubMenu.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Marks armor 1 as equipped in StoreRecord and shows its equipped button. The other armors'
	/// buttons are not touched here; their equip buttons come back when button2 or button3 reads
	/// EquipedArmor again. In this file, the equip button is only made visible on paths where the
	/// bought flag is 1.
	/// </summary>
	public void EquipBullerbutton ()
	{
		_refsoundManager.PlayBtnSound ();
		buyButtonbuler.gameObject.SetActive (false);
		equipButtonbuler.gameObject.SetActive (false);
		equipedButtonbuler.gameObject.SetActive (true);
		equipedButtonbuler.interactable = false;
		StoreRecord.EquipedArmor = 1;
	}

	/// <summary>
	/// Armor 2 version of EquipBullerbutton, writing 2 to EquipedArmor.
	/// </summary>
	public void EquipScutumbutton ()
	{
		_refsoundManager.PlayBtnSound ();
		buyButtonSculer.gameObject.SetActive (false);
		equipButtonSculer.gameObject.SetActive (false);
		equipedButtonSculer.gameObject.SetActive (true);
		equipedButtonSculer.interactable = false;
		StoreRecord.EquipedArmor = 2;
	}

	/// <summary>
	/// Armor 3 version of EquipBullerbutton, writing 3 to EquipedArmor.
	/// </summary>
	public void EquipParmabutton ()
	{
		_refsoundManager.PlayBtnSound ();
		buyButtonparma.gameObject.SetActive (false);
		equipButtonparma.gameObject.SetActive (false);
		equipedButtonparma.gameObject.SetActive (true);
		equipedButtonparma.interactable = false;
		StoreRecord.EquipedArmor = 3;
	}

	/// <summary>
	/// Both balances must cover their costs, and an equal amount is enough. With 500 coins and 10
	/// gold against costs of 300 and 5, the balances become 200 and 5, and the equip button
	/// replaces the buy button. If either check fails, nothing is deducted and the money popup is
	/// shown.
	/// </summary>
	public void Armor1BuyButton ()
	{
		_refsoundManager.PlayBtnSound ();
		if (GameRecord.CollectedCoins >= StoreRecord.Armor1Cost && StoreRecord.CollectedGold >= StoreRecord.Armor1GoldCost) {
			GameRecord.CollectedCoins = GameRecord.CollectedCoins - StoreRecord.Armor1Cost;
			StoreRecord.CollectedGold = StoreRecord.CollectedGold - StoreRecord.Armor1GoldCost;
			buyButtonbuler.gameObject.SetActive (false);
			equipButtonbuler.gameObject.SetActive (true);
			equipedButtonbuler.gameObject.SetActive (false);
			equipedButtonbuler.interactable = false;
			StoreRecord.boughtArmorBuller = 1;
		} else {
			Moneypopup.gameObject.SetActive (true);
			Debug.Log ("Insufficient Coins");
           
		}

	}

	/// <summary>
	/// Armor 2 version of Armor1BuyButton, using Armor2Cost and Armor2GoldCost and setting
	/// boughtArmorScutum.
	/// </summary>
	public void Armor2BuyButton ()
	{
		_refsoundManager.PlayBtnSound ();
		if (GameRecord.CollectedCoins >= StoreRecord.Armor2Cost && StoreRecord.CollectedGold >= StoreRecord.Armor2GoldCost) {
			GameRecord.CollectedCoins = GameRecord.CollectedCoins - StoreRecord.Armor2Cost;
			StoreRecord.CollectedGold = StoreRecord.CollectedGold - StoreRecord.Armor2GoldCost;
			buyButtonSculer.gameObject.SetActive (false);
			equipButtonSculer.gameObject.SetActive (true);
			equipedButtonSculer.gameObject.SetActive (false);
			equipedButtonSculer.interactable = false;
			StoreRecord.boughtArmorScutum = 1;
		} else {
			Moneypopup.gameObject.SetActive (true);
			Debug.Log ("Insufficient Coins");
           
		}

	}

	/// <summary>
	/// Armor 3 version of Armor1BuyButton, using Armor3Cost and Armor3GoldCost and setting
	/// boughtArmorParma.
	/// </summary>
	public void Armor3BuyButton ()
	{
		_refsoundManager.PlayBtnSound ();
		if (GameRecord.CollectedCoins >= StoreRecord.Armor3Cost && StoreRecord.CollectedGold >= StoreRecord.Armor3GoldCost) {
			GameRecord.CollectedCoins = GameRecord.CollectedCoins - StoreRecord.Armor3Cost;
			StoreRecord.CollectedGold = StoreRecord.CollectedGold - StoreRecord.Armor3GoldCost;
			buyButtonparma.gameObject.SetActive (false);
			equipButtonparma.gameObject.SetActive (true);
			equipedButtonparma.gameObject.SetActive (false);
			equipedButtonparma.interactable = false;
			StoreRecord.boughtArmorParma = 1;
		} else {
			Moneypopup.gameObject.SetActive (true);
			Debug.Log ("Insufficient Coins");
            
		}
	}

	/// <summary>
	/// Closes the popup opened by a failed purchase.
	/// </summary>
	public void okbutton ()
	{
		_refsoundManager.PlayBtnSound ();
		Moneypopup.gameObject.SetActive (false);

	}
}
