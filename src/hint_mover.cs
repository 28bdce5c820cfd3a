/*
 * Flies a spinning hint toward the enemy given through get_enemy_obj and removes the hint on
 * arrival or once that enemy is gone.
 */
using UnityEngine;

public class hint_mover : MonoBehaviour {
	GameObject enemy_player;
	float speed = 25f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Stays null until get_enemy_obj runs; tut_manager sends it right after Instantiate,
		// before the first Update.
		if (enemy_player == null) {
			Destroy (this.gameObject);
			return;
		}
		this.transform.position = Vector3.MoveTowards (this.transform.position , enemy_player.transform.position, speed * Time.deltaTime);
		transform.Rotate (100f * Time.deltaTime, 0f, 0f);
		// Exact equality works because MoveTowards lands exactly on the target once it is within
		// one step.
		if (transform.position == enemy_player.transform.position) {
			Destroy (this.gameObject);
		}
	}

	public void get_enemy_obj (GameObject enemy_to_reach) {
		enemy_player = enemy_to_reach;
	}
}
