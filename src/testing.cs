/*
 * Spins the object about y while allowed; allow_rotate and disallow_rotate switch it on and off,
 * and the Start coroutine only waits.
 */
using UnityEngine;
using System.Collections;

public class testing : MonoBehaviour {
	bool can_rotate;
	// Use this for initialization
	void Start () {
		StartCoroutine (create_obj());
	}

	public GameObject obj;

	float y_pos;

	IEnumerator create_obj () {
		yield return new WaitForSeconds (3f);
	}

	// Update is called once per frame
	void Update () {
		if (can_rotate) {
			rotate ();
		}
	}

	public void rotate () {
		// The turn is 100 degrees per frame, not per second, so at 60 fps it spins 6000 degrees a
		// second.
		transform.Rotate (0f, 100f, 0f);
	}

	public void allow_rotate () {
		can_rotate = true;
	}

	public void disallow_rotate () {
		can_rotate = false;
	}
}
