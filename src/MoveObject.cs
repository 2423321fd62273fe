using UnityEngine;
using System.Collections;

/// <summary>
/// Coroutine helpers that move or rotate a Transform; they must be started with StartCoroutine to
/// advance.
/// </summary>
public class MoveObject : MonoBehaviour {

	public enum MoveType{
		Time,
		Speed
	}

	public static MoveObject use = null;
	/// <summary>
	/// A second instance only logs a warning and leaves use pointing at the first one; it stays
	/// alive.
	/// </summary>
	void Awake(){
		if (use) {
			Debug.LogWarning ("Only one instance of the MoveObject script in a scene is allowed");
			return;
		}

		use = this;
	}

	/**
	 * 	This Method moves an object from one point to another
	 * 	over a constant distance if MoveType other than MoveType.Time 
	 * 	is used or otherwise over a constant time.
	 *	<param name="thisTransform">Transform to move</param>
	 *	<param name="endPos">destination position</param>
	 *	<param name="value">Time in seconds if used MoveType.Time or velocity of the object if MoveType.Speed is chosen</param>
	 */
	public IEnumerator TranslateTo(Transform thisTransform, Vector3 endPos, float value, MoveType moveType){
		yield return Translation (thisTransform, thisTransform.position, endPos, value, moveType);
	}

	/**
	 * 	This Method moves an object from one point to another
	 * 	over a constant distance if MoveType other than MoveType.Time 
	 * 	is used or otherwise over a constant time.
	 *	<param name="thisTransform">Transform to move</param>
	 *	<param name="endPos">A vector which is added to the current object position by this method and represents the translation</param>
	 *	<param name="value">Time in seconds if used MoveType.Time or velocity of the object if MoveType.Speed is chosen</param>
	 */
	public IEnumerator Translation(Transform thisTransform, Vector3 endPos, float value, MoveType moveType){
		yield return Translation (thisTransform, thisTransform.position, thisTransform.position + endPos, value, moveType);
	}

	/**
	 * 	This Method moves an object from one point to another
	 * 	over a constant distance if MoveType other than MoveType.Time 
	 * 	is used or otherwise over a constant time.
	 *	<param name="thisTransform">Transform to move</param>
	 * 	<param name="startPos">start position</param>
	 *	<param name="endPos">destination position</param>
	 *	<param name="value">Time in seconds if used MoveType.Time or velocity of the object if MoveType.Speed is chosen</param>
	 */
	public IEnumerator Translation(Transform thisTransform, Vector3 startPos, Vector3 endPos, float value, MoveType moveType){
		// For Time, value is the duration, e.g. value 2 gives rate 0.5 and takes 2 seconds. For
		// Speed, rate is speed over distance, e.g. speed 5 over 10 units gives 0.5, also 2
		// seconds. A zero duration or equal start and end points makes the rate infinite, so the
		// move ends on the first frame.
		float rate = moveType == MoveType.Time ? 1.0f / value : 1.0f / Vector3.Distance (startPos, endPos) * value;
		float t = 0.0f;
		// SmoothStep clamps t, so overshooting 1 on the last frame still ends exactly on endPos.
		while(t < 1.0){
			t += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, Mathf.SmoothStep (0.0f, 1.0f, t));
			yield return null;
		}
	}


	/**
	 * 	This Method rotates an object
	 *	<param name="thisTransform">Transform to move</param>
	 *	<param name="degrees">perpsective rotation in degress</param>
	 *	<param name="time">duration of the rotation</param>
	 */
	public IEnumerator Rotation(Transform thisTransform, Vector3 degrees, float time){
		Quaternion startRotation = thisTransform.rotation;
		// Degrees are applied in the object's local frame because the offset is multiplied on the
		// right of the current rotation.
		Quaternion endRotation = thisTransform.rotation * Quaternion.Euler (degrees);

		float rate = 1.0f / time;
		float t = 0.0f;
		while (t < 1.0f) {
			t += Time.deltaTime * rate;
			// Slerp clamps t, so the last frame lands exactly on endRotation.
			thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
			yield return null;
		}
	}
}
