/*
 * Builds the menu screens when the scene starts, choosing from one-shot GameRecord flags. The
 * store flag opens the guns panel, the level flag opens the mission menu, and otherwise the main
 * menu appears. In that last case a rate-us popup and a three-second loading screen are added when
 * their conditions hold. Each path first adds the MainScrean prefab under the Canvas and then
 * stacks the chosen panel on top. Start ends by clearing the store, level and GamePlayed flags, so
 * the next scene load falls back to the main menu unless they are set again.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	// Use this for initialization
	public void Start () {
        if (GameRecord.storeFlag == true)
        {
            // storeFlag is checked before levelflag, so if both are set only the guns panel opens.
            GameObject mainscrean1 = Instantiate(Resources.Load("MainScrean"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            mainscrean1.transform.parent = GameObject.Find("Canvas").transform;
            // The local position and scale are reapplied after each parenting, because setting
            // transform.parent keeps the world scale.
            mainscrean1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            mainscrean1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject Guns1 = Instantiate(Resources.Load("Guns"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            Guns1.transform.parent = GameObject.Find("Canvas").transform;
            Guns1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            Guns1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        else if (GameRecord.levelflag == true)
        {
            GameObject mainscrean1 = Instantiate(Resources.Load("MainScrean"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            mainscrean1.transform.parent = GameObject.Find("Canvas").transform;
            mainscrean1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            mainscrean1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject MissionMenu1 = Instantiate(Resources.Load("MissionMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            MissionMenu1.transform.parent = GameObject.Find("Canvas").transform;
            MissionMenu1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            MissionMenu1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        else
        {
            GameObject mainscrean1 = Instantiate(Resources.Load("MainScrean"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            mainscrean1.transform.parent = GameObject.Find("Canvas").transform;
            mainscrean1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            mainscrean1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject mainmenu = Instantiate(Resources.Load("MainMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            mainmenu.transform.parent = GameObject.Find("Canvas").transform;
            mainmenu.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
            mainmenu.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            // The popup appears only when videoCounter is exactly 3, not at higher counts.
            if(GameRecord.RateUsFlag && GameRecord.videoCounter == 3)
            {
                GameObject rateUsPopUp = Instantiate(Resources.Load("RateUsPopUp"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                rateUsPopUp.transform.parent = GameObject.Find("Canvas").transform;
                rateUsPopUp.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
                rateUsPopUp.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            }
            // It is added after the main menu, so it is drawn over it, and it is destroyed three
            // seconds later.
            if (GameRecord.GamePlayed == false)
            {
                GameObject LoadingScrean1 = Instantiate(Resources.Load("LoadingScrean"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
                LoadingScrean1.transform.parent = GameObject.Find("Canvas").transform;
                LoadingScrean1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
                LoadingScrean1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                Destroy(LoadingScrean1,3);
            }
        }

        // These are cleared on every path, so each flag affects only one scene start.
        GameRecord.GamePlayed = false;
        GameRecord.storeFlag=false;
        GameRecord.levelflag =false;
    
	}
}
