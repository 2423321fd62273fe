/*
 * Level picker for the chosen mission. Awake paints each level button locked or unlocked from
 * saved progress, Start hides the briefing until a level is invoked, and Update rewrites the
 * briefing text and rewards every frame from GameRecord and StoreRecord. InvokNextButton reveals
 * the briefing and enables the next button. That button's handler shows an interstitial and then
 * tries to start the level, showing a locked popup if it cannot. The back and store buttons
 * replace this panel with another prefab under the Canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    soundManager _refsoundManager;
     public Sprite level_locked, level_unlocked;
    public Button[] levelBtn1;
    public Image LockedPopup;
    public GameObject NoLevelPopup;
    /// <summary>
    /// levelNo mirrors GameRecord.LevelInvoked, a global level number across all missions, and is
    /// refreshed every frame.
    /// </summary>
    private int levelNo; int gunNo;
    private string gunName;
    public Text Discription;
    public Text money;
    public Text gold;
    public Text xp;
    public Button NextBtn;
    void Awake()
    {
        // Mission m uses an offset of 5*(m-1), so button i stands for global level i plus that
        // offset. For example, with OpenedLevel 7 in mission 2, buttons 1 and 2 show unlocked and
        // the rest show locked. Element 0 of levelBtn1 is never given a sprite here.
        if (GameRecord.SelectedMission == 1)
        {
            for (int i = 1; i < levelBtn1.Length; i++)
            {


                if (i <= GameRecord.OpenedLevel)
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_unlocked;
                }
                else
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_locked;
                }
            }

        }

        else if (GameRecord.SelectedMission == 2)
        {

            for (int i = 1; i < levelBtn1.Length; i++)
            {


                if (i + 5 <= GameRecord.OpenedLevel)
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_unlocked;
                }
                else
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_locked;
                }
            }
        }

        else if (GameRecord.SelectedMission == 3)
        {
            for (int i = 1; i < levelBtn1.Length; i++)
            {


                if (i + 10 <= GameRecord.OpenedLevel)
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_unlocked;
                }
                else
                {
                    levelBtn1[i].GetComponent<Image>().sprite = level_locked;
                }
            }
        }

    }

    public void ShareButton()
    {
        _refsoundManager.PlayBtnSound();
        Application.OpenURL(GameRecord.share);
    }
    public void BtnRateUs()
    {
        _refsoundManager.PlayBtnSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.game");
    }
	// Use this for initialization
	void Start () {
        // Start runs after Awake. The briefing stays hidden and the next button disabled until
        // InvokNextButton is called, and the handlers can only use the sound manager once this
        // method has run.
        Discription.gameObject.SetActive(false);
        LockedPopup.gameObject.SetActive(false);
        NoLevelPopup.gameObject.SetActive(true);
        
        
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
        NextBtn.interactable = false;
	
	}
    public void BackButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject missionMenu = Instantiate(Resources.Load("MissionMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        missionMenu.transform.parent = GameObject.Find("Canvas").transform;
        missionMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        missionMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }
    public void StoreButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject storeMenu = Instantiate(Resources.Load("StoreMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        storeMenu.transform.parent = GameObject.Find("Canvas").transform;
        storeMenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        storeMenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Destroy(gameObject);
    }

	// Update is called once per frame
	void Update () {
        levelNo = GameRecord.LevelInvoked;
        gunNo = StoreRecord.EquipedGun;
        // Gun numbers outside 1 to 5 leave gunName as it was; before any match it is null and
        // prints as nothing.
        if (gunNo == 1)
        {
            gunName = "PISTOL!!";
        }
        else if (gunNo == 2)
        {
            gunName = "SNIPER!!";
        }
        else if (gunNo == 3)
        {
            gunName = "MINIGUN!!";
        }
        else if (gunNo == 4)
        {
            gunName = "AK47!!";
        }
        else if (gunNo == 5)
        {
            gunName = "BAZUKA!!";
        }


        if (levelNo < 8)
        {
            // Shown level number is the level within its mission; for example, global level 7
            // shows as "LEVEL 2" with 35 enemies.
            Discription.text = "LEVEL " + ((levelNo - 1) % 5 + 1) + "\nELIMINATE " + (levelNo * 5) + " ENEMIES,\nYOU HAVE " + gunName + "\nLEVEL REWARD";
        }
        else if (levelNo >= 8 && levelNo <= 12)
        {
            // Levels 8 to 12 need six enemies per level number, so level 10 shows LEVEL 5 and 60
            // enemies.
            Discription.text = "LEVEL " + ((levelNo - 1) % 5 + 1) + "\nELIMINATE " + (levelNo * 5+levelNo) + " ENEMIES,\nYOU HAVE " + gunName + "\nLEVEL REWARD";
        }
        else if (levelNo > 12)
        {
            // Beyond level 12 the rate is seven per level, so level 14 shows LEVEL 4 and 98
            // enemies.
            Discription.text = "LEVEL " + ((levelNo - 1) % 5 + 1) + "\nELIMINATE " + (levelNo * 5 + levelNo*2) + " ENEMIES,\nYOU HAVE " + gunName + "\nLEVEL REWARD";
        }
        // Rewards scale only with the mission: mission 2 shows 600 money, 10 gold and 2 xp.
        money.text = (GameRecord.SelectedMission * 300).ToString();
        gold.text = (GameRecord.SelectedMission * 5).ToString();
        xp.text = (GameRecord.SelectedMission).ToString();

	}

    public void InvokNextButton()
    {
        NoLevelPopup.gameObject.SetActive(false);
        Discription.gameObject.SetActive(true);
        NextBtn.interactable = true;
    }

    public void NextButtonFunc()
    {
        // The interstitial is requested before the level check, so it is asked for even when the
        // level turns out to be locked.
        GameObject.Find("GPA").GetComponent<GoogleMobileAdsImplement>().ShowInterstitial();
        
           
            _refsoundManager.PlayBtnSound();
             ButtonFunction(GameRecord.LevelInvoked);
            // GamePlayed is cleared whether the level loaded or the locked popup appeared.
            GameRecord.GamePlayed = false; 
       



    }


    public void ButtonFunction(int index)
    {

        // index is a global level number. Any level up to OpenedLevel is playable, and it is
        // stored in SelectedLevel before the PlayGame scene loads.
        if (index <= GameRecord.OpenedLevel)
        {
            GameRecord.SelectedLevel = index;
            Application.LoadLevel("PlayGame");
        }
        else
        {
            LockedPopup.gameObject.SetActive(true);
        }


    }

    public void okbutton()
    {
        _refsoundManager.PlayBtnSound();
        LockedPopup.gameObject.SetActive(false);
    }

}
