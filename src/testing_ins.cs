/*
 * Every 3 s spawns a copy of obj at this object's x and z, starting at y -1.39 and one unit higher
 * each time.
 */
using UnityEngine;
using System.Collections;

public class testing_ins : MonoBehaviour {

	public GameObject obj;

	float y_pos = -1.39f;
	// Use this for initialization
	void Start () {
		StartCoroutine (create_obj());
	}

	IEnumerator create_obj () {
		yield return new WaitForSeconds (3f);
		Instantiate (obj, new Vector3 (transform.position.x,y_pos, transform.position.z), Quaternion.identity);
		y_pos++;
		// Each run starts the next, so spawning repeats until the object is disabled or destroyed.
		StartCoroutine (create_obj ());
	}

}
