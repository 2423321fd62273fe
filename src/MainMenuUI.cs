/*
 * Main menu panel. Start parks the scan image at the lower marker, creates the Music and Sound
 * preferences with a value of 1 when they are absent, and starts background music. Update then
 * sweeps the image back and forth between the two markers. The buttons either open external pages
 * or replace this panel with another prefab under the Canvas, and some of them also request an
 * interstitial from the object named GPA.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour {

    soundManager _refsoundManager;
    public static bool isgoogleAnalytics=false;
    public Image ScanImage;
    public GameObject downpos, uppos;

    /// <summary>
    /// dnFlag moves the scan image up and upFlag moves it down. Each marker check in Update sets
    /// one flag and clears the other.
    /// </summary>
    bool dnFlag, upFlag;
	// Use this for initialization
	void Start () {
        


        ScanImage.transform.position = downpos.transform.position;
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        // Both keys are written before BgMusic runs, so they already exist on the first launch.
        if (!PlayerPrefs.HasKey("Music"))
        {

            PlayerPrefs.SetInt("Music", 1);

        }
        if (!PlayerPrefs.HasKey("Sound"))
        {

            PlayerPrefs.SetInt("Sound", 1);

        }
        if (_refsoundManager != null)
        {
            _refsoundManager.BgMusic();
        }
	}
	
	// Update is called once per frame
	void Update () {
	


        if(upFlag)
        {
 
            // The speed is 50 world units per second, scaled by the frame time so it does not
            // depend on frame rate.
            ScanImage.transform.position = new Vector2(ScanImage.transform.position.x, ScanImage.transform.position.y-50*Time.deltaTime);
        }
        if(dnFlag)
        {
            ScanImage.transform.position = new Vector2(ScanImage.transform.position.x, ScanImage.transform.position.y+50* Time.deltaTime);
        }

        // The marker checks run after the move. On the first frame the image is at downpos, so
        // dnFlag is set then and the upward sweep begins on the next frame.
        if(ScanImage.transform.position.y>=uppos.transform.position.y)
        {
            upFlag = true;
            dnFlag = false;
        }
        if (ScanImage.transform.position.y <= downpos.transform.position.y)
        {
            upFlag = false;
            dnFlag = true;
        }


	
	}

    public void ShareButton()
    {
        _refsoundManager.PlayBtnSound();
        Application.OpenURL(GameRecord.share);
    }
    public void RateusButton()
    {
        _refsoundManager.PlayBtnSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.game");
    }
    public void MoreGamesButton()
    {
        _refsoundManager.PlayBtnSound();
        Application.OpenURL(GameRecord.MoreGames);
    }

    public void SettingButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject settingmenu = Instantiate(Resources.Load("SettingMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        settingmenu.transform.parent = GameObject.Find("Canvas").transform;
        // Setting transform.parent keeps the world scale, so the local scale is reset to 1 after
        // parenting to the Canvas. The same steps repeat for every menu swap.
        settingmenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        settingmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }
    public void ExitButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject exitmenu = Instantiate(Resources.Load("ExitMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        exitmenu.transform.parent = GameObject.Find("Canvas").transform;
        exitmenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        exitmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // The interstitial is requested after the exit menu is built and before this panel is
        // destroyed.
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        Destroy(gameObject);
    }
    public void playbutton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        GameObject missionmenu = Instantiate(Resources.Load("MissionMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        missionmenu.transform.parent = GameObject.Find("Canvas").transform;
        missionmenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        missionmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
    }
    public void StoreButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject guns = Instantiate(Resources.Load("Guns"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        guns.transform.parent = GameObject.Find("Canvas").transform;
        guns.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        guns.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
    }

}
