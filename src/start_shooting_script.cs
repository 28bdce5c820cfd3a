using UnityEngine;

public class start_shooting_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each component is touched only if present, so the script works on enemies with or
		// without a Parachute.
		if (GetComponent<Parachute> () != null) {
			GetComponent<Parachute> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void start_shooting () {
		if (GetComponent<enemy_attacking_tower> () != null) {
			GetComponent<enemy_attacking_tower> ().enabled = true;
		}
		if (GetComponent<Parachute> () != null) {
			GetComponent<Parachute> ().enabled = false;
		}
	}
}
