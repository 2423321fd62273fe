/*
 * Spins three ring images about their own centres at 150, 100 and 75 degrees per second, the
 * middle one the opposite way; Time.deltaTime keeps the speed independent of frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotateButton : MonoBehaviour {

	public Image circle1;
	public Image circle2;
	public Image circle3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		circle1.transform.RotateAround (circle1.transform.position, Vector3.forward, Time.deltaTime*150);
		circle2.transform.RotateAround (circle2.transform.position, Vector3.back, Time.deltaTime*100);
		circle3.transform.RotateAround (circle3.transform.position, Vector3.forward, Time.deltaTime*75);

	}
}
