/*
 * Third-person follow camera. In LateUpdate, after the target has moved, it eases its yaw and
 * height toward the target's. It then places itself distance units behind the target along that
 * yaw and looks at it.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	[SerializeField]
	private Transform target;
	[SerializeField]
	private float rotationDamping;
	[SerializeField]
	private float heightDamping;
	[SerializeField]
	private float distance=10; 	
	[SerializeField]
	private float height=5; 


	// Use this for initialization
	void Start () {

	}
	
	/// <summary>
	/// Each call orbits the camera around the target's vertical axis at 10 degrees per second.
	/// </summary>
	public void RotateCamera () 
	{
				transform.RotateAround (target.transform.position,Vector3.up, Time.deltaTime * 10);
		}

			void LateUpdate () 
			{
		
				if (!target)
						return;
		
				float wantedRotationAngle = target.eulerAngles.y;
				float wantedHeight = target.position.y + height;
		
				float currentRotationAngle = transform.eulerAngles.y;
				float currentHeight = transform.position.y;
				// LerpAngle takes the short way round, so going from 350 to 10 passes through 0,
				// not 180.
				currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
				currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
				Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

				transform.position = target.position;
				transform.position -= currentRotation * Vector3.forward * distance;

				// The eased height replaces the y coordinate of the placement above.
				transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		
		
				transform.LookAt (target);
		
			}
	}
