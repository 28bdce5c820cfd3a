using UnityEngine;

public class destroy_after : MonoBehaviour {

	public float destroy_time = 1.5f;

	/// <summary>
	/// Once enabled, the object is removed this many seconds later.
	/// </summary>
	void OnEnable () {
		Destroy (gameObject, destroy_time);
	}
}
