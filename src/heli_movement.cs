/*
 * Moves this object toward the first waypoint under the heli_wandering_pos object, then hands
 * control to bird_movement_1 once it is within 0.2 units.
 */
using UnityEngine;

public class heli_movement : MonoBehaviour 
{
	private Transform target_transform;
	int counter;
	public float speed=3.5f;
	bool reached;
	Transform[] way_points;

	void Start () 
	{
		if(GameObject.FindGameObjectWithTag ("heli_wandering_pos")!=null)
		{
			way_points = GameObject.FindGameObjectWithTag ("heli_wandering_pos").GetComponentsInChildren<Transform>();
		}

		// Index 0 of GetComponentsInChildren is the parent's own Transform, so index 1 is the
		// first child waypoint.
		target_transform = way_points[1];
		
	}

	void Update () 
	{
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target_transform.position, step);

		counter++;
		// The arrival distance is checked only every fifth frame.
		if(counter>=5)
		{
			counter=0;
			float dist = Vector3.Distance(transform.position,target_transform.position);
			if(dist<=0.2f)
			{
				reached=true;
				// Enabling bird_movement_1 and disabling this script switches which behaviour
				// steers the object.
				gameObject.GetComponent<bird_movement_1>().enabled=true;
				gameObject.GetComponent<heli_movement>().enabled=false;
			}

		}

	}
}
