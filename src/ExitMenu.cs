/*
 * Exit confirmation panel. The no handler rebuilds the main menu under the Canvas and removes this
 * panel, and the yes handler asks the application to quit.
 */
using UnityEngine;

public class ExitMenu : MonoBehaviour {


    soundManager _refsoundManager;

	// Use this for initialization
	void Start () {

        // Cached in Start, so both handlers need an object tagged SoundManager to exist when the
        // panel appears.
        _refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();       
	}

    public void NoButton()
    {
        _refsoundManager.PlayBtnSound();
        GameObject mainMenu1 = Instantiate(Resources.Load("MainMenu"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
        mainMenu1.transform.parent = GameObject.Find("Canvas").transform;
        mainMenu1.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
        mainMenu1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        Destroy(gameObject);
    }
    public void YesButton()
    {
        _refsoundManager.PlayBtnSound();
        Application.Quit();
        Debug.Log("Quit Requested");
    }
   
}
