/*
 * Shows and toggles two PlayerPrefs switches: "Sound" for button clicks and "Music" for background
 * music. A value of 0 means off, and a missing key counts as 1 (on). Start sets the button sprites
 * from the stored values. Each toggle flips its value, swaps the sprite and asks the sound manager
 * to apply the change. The back and store handlers swap this page for another Resources prefab
 * under "Canvas".
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingMenu : MonoBehaviour {

	public Sprite sound_on;
	public Sprite sound_off;
	/// <summary>
	/// This button shows the music state; clickbtn shows the sound state.
	/// </summary>
	public Button thisBtn;
	public Sprite click_on;
	public Sprite click_off;
	public Button clickbtn;
	public Button soundBtn;
	public Button musicBtn;
	private soundManager _refsoundManager;

	void Start () {
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager>();

		if (PlayerPrefs.GetInt ("Sound", 1) == 0) {
			clickbtn.GetComponent<Image> ().sprite = click_off;
		} else {
			clickbtn.GetComponent<Image> ().sprite = click_on;
		}

		if (PlayerPrefs.GetInt ("Music", 1) == 0) {
			thisBtn.GetComponent<Image> ().sprite = sound_off;
		} else {
			thisBtn.GetComponent<Image> ().sprite = sound_on;
		}
	}

	public void SoundBtn(){
		if (PlayerPrefs.GetInt ("Sound", 1) == 0) {
			PlayerPrefs.SetInt ("Sound", 1);
			clickbtn.GetComponent<Image> ().sprite = click_on;
		} else {
			PlayerPrefs.SetInt ("Sound", 0);
			clickbtn.GetComponent<Image> ().sprite = click_off;
		}

		// The click sound plays after the toggle, and PlayBtnSound reads the new "Sound" value, so
		// switching off is silent and switching on is heard.
		if (_refsoundManager != null)
			_refsoundManager.PlayBtnSound ();
	}

	public void MusicBtn(){
		if (PlayerPrefs.GetInt ("Music", 1) == 0) {
			PlayerPrefs.SetInt ("Music", 1);
			thisBtn.GetComponent<Image> ().sprite = sound_on;
		} else {
			PlayerPrefs.SetInt ("Music", 0);
			thisBtn.GetComponent<Image> ().sprite = sound_off;
		}
		// BgMusic sets the music volume to the stored 0 or 1.
		if (_refsoundManager != null)
			_refsoundManager.BgMusic ();
	}

	public void BackButton(){
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("MainMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}

	public void StoreButton(){
		_refsoundManager.PlayBtnSound ();
		GameObject clone = Instantiate (Resources.Load ("StoreMenu"), new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject;
		clone.transform.parent = GameObject.Find ("Canvas").transform;
		clone.GetComponent<RectTransform> ().localPosition = new Vector3 (1, 1, 1);
		clone.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		Destroy (this.gameObject);
	}
}
