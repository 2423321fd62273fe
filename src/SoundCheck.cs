/*
 * Flips the "Test" PlayerPrefs value between 0 and 1 on each click and shows the off sprite for 0
 * and the on sprite otherwise. It then calls the sound manager's BgMusic, which applies the
 * "Music" value again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundCheck : MonoBehaviour {

	public Sprite sound_on;
	public Sprite sound_off;
	public Button thisBtn;
	private soundManager _refsoundManager;


	void Start () {
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager>();
	}
	void PlayBtnSound(){
		_refsoundManager.PlayBtnSound ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void BtnClick(){
	
		if (PlayerPrefs.GetInt("Test", 1) == 0) {
			PlayerPrefs.SetInt("Test",1);
		
		} else {
			PlayerPrefs.SetInt("Test",0);
		
		}
		if (PlayerPrefs.GetInt("Test", 1) == 0) {
			thisBtn.GetComponent<Image> ().sprite = sound_off;
		}
		else
		{
			thisBtn.GetComponent<Image> ().sprite = sound_on;
			
		}
	
		if (_refsoundManager != null)
			_refsoundManager.BgMusic ();
	}
}
