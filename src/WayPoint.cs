/*
 * Moves the object toward one of its WayPoints at speed, facing it, once invokeFlag sets go. While
 * go is false, each frame picks a new target, in order with wraparound or at random when rand is
 * set. With go true, it moves until within MinDist.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
	public GameObject[] WayPoints;
	private int num;
	public float speed, MinDist;
	public bool go, rand;
	
	public void invokeFlag()
	{
			go = true;
	}
	
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {

				float dist = Vector3.Distance(this.transform.position, WayPoints[num].transform.position);
				if (go == true)
				{
				if (dist > MinDist)
						
						{
							Move ();
						}
				}
				
				else if (rand == false)
				{
						if (num + 1 == WayPoints.Length)
						{
							num = 0;
						}else
						{
								num ++;
						}
				}else 
				{
						num = Random.Range (0, WayPoints.Length);
				}
		
	}
	
	void Move ()
	{
			
			this.transform.LookAt(WayPoints[num].transform.position);
			transform.position += transform.forward * speed * Time.deltaTime;
	}
}
