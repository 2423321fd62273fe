/*
 * Moves a projectile each frame toward the point given by setPos at 100 units per second, and
 * destroys it on its first collision or after five seconds. Without setPos it heads for the world
 * origin.
 */
using UnityEngine;


public class bullet : MonoBehaviour
{
	private bool posSet = false;
	private Vector3 enemypos;
	private int index;
	private EnemyController _refenemyposition;
	private float timeToDestroy = 0.0f;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void setPos(Vector3 point)
	{
		enemypos = point;
		posSet = true;
	}

	// Update is called once per frame
	void Update ()
	{
		
		
		transform.position = Vector3.MoveTowards(transform.position, enemypos, Time.deltaTime * 100);	
		timeToDestroy += Time.deltaTime;
		if (timeToDestroy > 5)
		{
			Destroy(this.gameObject);
		}
	}

	void OnCollisionEnter (Collision coll)
	{
		Destroy (this.gameObject);
	}
}
