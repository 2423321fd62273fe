/*
 * Mutes or unmutes the sound manager's effects AudioSource from the "Test" PlayerPrefs value, the
 * same key SoundCheck toggles, with 0 meaning muted and the off sprite shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class clickCheck : MonoBehaviour {

	public Sprite sound_on;
	public Sprite sound_off;
	public Button thisBtn;
	
	private soundManager _refsoundManager;
	
	void Start () {
		_refsoundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<soundManager>();
	
		
		if (PlayerPrefs.GetInt("Test", 1) == 0) {
			thisBtn.GetComponent<Image>().sprite = sound_off;
			_refsoundManager.sound.mute   = true;

		} else {
			thisBtn.GetComponent<Image>().sprite = sound_on;
			
			
			_refsoundManager.sound.mute   = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void BtnClick(){
		
		if (PlayerPrefs.GetInt("Test", 1) == 0) {
			PlayerPrefs.SetInt("Test",1);
			_refsoundManager.sound.mute  = true;
		
		} else {
			PlayerPrefs.SetInt("Test",0);
			_refsoundManager.sound.mute  = false;
		
		}
		// This block overrides the mute set just above. Going from 1 to 0 first unmutes, then
		// reads 0 back and mutes, so the end state always matches the stored value.
		if (PlayerPrefs.GetInt("Test", 1) == 0) {
			thisBtn.GetComponent<Image>().sprite = sound_off;
			 _refsoundManager.sound.mute  = true;
		}
		else
		{
			thisBtn.GetComponent<Image>().sprite = sound_on;
			
			 _refsoundManager.sound.mute  = false;
		}
		
	}
}
