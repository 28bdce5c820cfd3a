/*
 * Shakes the object along x between 3 units either side of where it started, at 10 units per
 * second, while can_vibrate is set. Start stores both ends, and vibrate moves toward end and swaps
 * direction on arrival, with flag_reached marking the return leg.
 */
using UnityEngine;

public class testing1 : MonoBehaviour {

	float intial_x;
	float start_x;
	float final_x ;
	bool flag_reached;
	Vector3 start;
	Vector3 end ;
	public bool can_vibrate;
	// Use this for initialization
	void Start () {
		// The bounds are fixed at Start; if the object began at x = 5 it swings between 2 and 8.
		intial_x = transform.position.x; 
		 start_x = intial_x - 3f;
		 final_x = intial_x + 3f;
		 start = new Vector3 (start_x,transform.position.y,transform.position.z);
		 end = new Vector3 (final_x,transform.position.y,transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (can_vibrate) {
			vibrate ();
		}
	}

	public void vibrate(){
		// Trace from x = 0: it moves to 3, where end becomes -3 and flag_reached is set; at -3 the
		// flag clears and end is 3 again. The exact comparisons hold because MoveTowards lands
		// exactly on end.
		transform.position = Vector3.MoveTowards (transform.position, end, 10f * Time.deltaTime);
		if (transform.position.x == final_x) {
			if (flag_reached == false) {
				flag_reached = true;
				// The new ends take y and z from the current position, so vertical moves made
				// meanwhile are kept.
				start = new Vector3 (final_x, transform.position.y, transform.position.z);
				end = new Vector3 (start_x, transform.position.y, transform.position.z);
			}
		}
		if (flag_reached) {
			if(transform.position.x == start_x){
				flag_reached = false;
				start = new Vector3 (start_x,transform.position.y,transform.position.z);
				end = new Vector3 (final_x,transform.position.y,transform.position.z);
			}
		}
	}

	public void allow_vibrate () {
		can_vibrate = true;
	}

	public void disallow_vib () {
		can_vibrate = false;
	}
}
