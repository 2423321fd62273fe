using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Level-select button whose three rings spin while it is the chosen one; pressing it makes every
/// other button stop.
/// </summary>
public class ButtonIndex : MonoBehaviour {

    private soundManager _refsoundManager;
    public int indexNo;
    public Image circle1;
    public Image circle2;
    public Image circle3;
    private LevelSelection _refLevelSelection;
    private bool spinning;
    void Start ()
	{
		_refsoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<soundManager>();
		_refLevelSelection = FindObjectOfType<LevelSelection>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Ring speeds differ (150, 100, 75 degrees per second) and the middle ring turns the other
		// way.
		if (spinning)
		{
			
			circle1.transform.RotateAround(circle1.transform.position, Vector3.forward, Time.deltaTime * 150);
			circle2.transform.RotateAround(circle2.transform.position, Vector3.back, Time.deltaTime * 100);
			circle3.transform.RotateAround(circle3.transform.position, Vector3.forward, Time.deltaTime * 75);
		}
	}

	public void Rotatefunc()
	{
		_refsoundManager.PlayBtnSound();
		// Stop every button's rings before starting this one's, so only one set of rings spins at a
		// time.
		ButtonIndex[] buttons = FindObjectsOfType<ButtonIndex>();
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].spinning = false;
		}
		spinning = true;
		_refLevelSelection.InvokNextButton();
		
		// The setter ignores values above TotlalLevels, so an indexNo over 15 leaves the stored
		// level unchanged.
		GameRecord.LevelInvoked = indexNo;
    }
}
