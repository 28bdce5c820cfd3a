/*
 * Holds pillar and blocker flags for a target and the pillar's new destination.
 */
using UnityEngine;

public class target_properties : MonoBehaviour {

	public Transform  pillar_new_destination;
	public bool is_pillar;
	public bool is_blocker;
	// Use this for initialization
	void Start () {
	
	}

	public Transform get_pillar_new_destination () {
		return pillar_new_destination;
	}
}
