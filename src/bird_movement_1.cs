using UnityEngine;

/// <summary>
/// Switched on by heli_movement at the first heli_wandering_pos point: moves the helicopter on
/// through the following points in turn, round and round, at heli_movement's pace.
/// </summary>
public class bird_movement_1 : MonoBehaviour {

	Transform[] way_points;
	// Index 0 is the holder itself; the helicopter stands at point 1 when this starts.
	int point_index = 1;
	int counter;
	float speed;

	void Start () {
		way_points = GameObject.FindGameObjectWithTag ("heli_wandering_pos").GetComponentsInChildren<Transform> ();
		speed = GetComponent<heli_movement> ().speed;
	}

	void Update () {
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards (transform.position, way_points[point_index].position, step);

		counter++;
		// Distance is checked only every fifth frame, as in heli_movement.
		if (counter >= 5) {
			counter = 0;
			if (Vector3.Distance (transform.position, way_points[point_index].position) <= 0.2f) {
				point_index++;
				if (point_index >= way_points.Length) {
					point_index = 1;
				}
			}
		}
	}
}
