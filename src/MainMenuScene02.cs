/*
 * On start, loads the GamePlay prefab from Resources and parents it under the scene object named
 * Canvas at unit scale; ResetGame erases every PlayerPrefs key.
 */
using UnityEngine;

public class MainMenuScene02 : MonoBehaviour 
{
	void Start ()
	{
	GameObject canvas = Instantiate (Resources.Load ("GamePlay"), new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
	canvas.transform.parent = GameObject.Find("Canvas").transform;
	canvas.GetComponent<RectTransform>().localPosition = new Vector3(1, 1, 1);
	canvas.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
	}

	public void ResetGame()
	{
PlayerPrefs.DeleteAll ();
	}
}
