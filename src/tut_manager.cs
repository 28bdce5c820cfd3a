/*
 * On custom_start, for early levels, sends a hint from the camera to each enemy soldier; stop_help
 * hides this helper.
 */
using UnityEngine;

public class tut_manager : MonoBehaviour {

	bool should_show_help;
	GameObject main_camera_obj;
	public Texture2D circle_tex;
	public Rect circle_texR;
	public GameObject enemy_hint_obj;
	// Use this for initialization
	public void custom_start () {
		if (Camera.main != null) {
			main_camera_obj = Camera.main.gameObject;
		} else {
			main_camera_obj = GameObject.FindGameObjectWithTag ("MainCamera");
		}
		// Hints appear only when level_no is 3 or below.
		if (GameManager.level_no <= 3) {
			send_hint_effect ();
		}
	}

	public void stop_help () {
		should_show_help = false;
		this.gameObject.SetActive (false);
	}

	public void send_hint_effect () {
		GameObject[] enemy_soilder_objs = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		// Each enemy gets a hint that flies from the camera to it.
		foreach (GameObject go in enemy_soilder_objs) {
			if (go != null) {
				// Each hint spawns at the camera, and get_enemy_obj is sent at once so hint_mover
				// has its target before its first Update.
				GameObject hint = Instantiate (enemy_hint_obj, main_camera_obj.transform.position, Quaternion.identity) as GameObject;
				hint.SendMessage ("get_enemy_obj", go);
			}
		}
	}
}
