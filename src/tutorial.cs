/*
 * Drives the in-game tutorial, storing its step under the PlayerPrefs key "tut" and showing one
 * prompt object at a time. Each completion method hides its prompt, stores the next step and shows
 * the next prompt: camera move 2, zoom button 3, zoom slider 4, aim 5, shoot 6; the second part
 * runs airstrike 8 and medic 9. Step 4 is completed by Update once the screen centre rests on an
 * enemy soldier.
 */
using UnityEngine;
using kakera;

public class tutorial : MonoBehaviour {

	public Camera main_camera;	

	public MouseLook mouse_look_script;
	public static bool is_tut_running = false;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so a first run starts at step 1; a stored 6 resumes
		// the second part as 7.
		if (PlayerPrefs.GetInt ("tut") == 0) {
			PlayerPrefs.SetInt ("tut", 1);
			is_tut_running = true;
		}else if (PlayerPrefs.GetInt ("tut") == 6) {
			is_tut_running = true;
			PlayerPrefs.SetInt ("tut", 7);
		}else if (PlayerPrefs.GetInt ("tut") >= 9) {
			// Other values (1 to 5, 7, 8) leave is_tut_running as it was and this object active.
			is_tut_running = false;
			this.gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Only during the aim step is a ray cast each frame from the screen centre.
		if (PlayerPrefs.GetInt ("tut") == 4) {
			int x_pos = Screen.width/2;
			int y_pos = Screen.height/2;
			// Masks out layer 8 only; the inverted mask hits every other layer.
			int layerMask = 1 << 8;
			layerMask = ~layerMask;

			Ray ray = main_camera.ScreenPointToRay (new Vector3 (x_pos,y_pos, 0));
			RaycastHit hit;
			GameObject obj;
			if (Physics.Raycast(ray.origin,ray.direction*1000,out hit, 1500f, layerMask)) {
				obj = hit.transform.gameObject;
				// Uses the root so a hit on any child collider counts as the soldier.
				obj = obj.transform.root.gameObject;
			}else {
				obj = null;
			}

			if (obj != null && obj.tag == "enemy_soldier") {
				// Mouse look stops half a second later; make_mouse_look_true turns it back on.
				// aim_tut_complete moves the step to 5 in the same frame, so this runs once.
				Invoke ("off_mouse_look_script", 0.5f);
				// Freezes the soldier that is aimed at.
				obj.GetComponent<enemy_movement2>().enabled = false;
				aim_tut_complete ();
			}
		}
	}

	public void off_mouse_look_script () {
		mouse_look_script.enabled = false;
	}
	public GameObject camera_move;
	public void camera_move_tut () {
		camera_move.SetActive (true);
	}

	public void camera_move_tut_complete () {
		PlayerPrefs.SetInt ("tut", 2);
		camera_move.SetActive (false);
		zoom_btn_tut.SetActive (true);
	}

	public GameObject zoom_btn_tut;
	public void zoom_btn_tut_complete () {
		zoom_btn_tut.SetActive (false);
		PlayerPrefs.SetInt ("tut", 3);
		zoom_slider_tut.SetActive (true);
	}

	public GameObject zoom_slider_tut;
	public void zoom_slider_tut_complete () {
		PlayerPrefs.SetInt ("tut", 4);
		zoom_slider_tut.SetActive (false);
		aim_to_soldier.SetActive (true);
	}
	public GameObject aim_to_soldier;
	public void aim_tut_complete () {
		PlayerPrefs.SetInt ("tut", 5);
		aim_to_soldier.SetActive (false);
		shoot_btn_tut.SetActive (true);
	}
	public GameObject shoot_btn_tut;
	/// <summary>
	/// Step 6 ends the first part and hides the tutorial until Start sees 6 on a later load.
	/// </summary>
	public void shoot_btn_complte () {
		PlayerPrefs.SetInt ("tut", 6);
		shoot_btn_tut.SetActive (false);
		is_tut_running = false;
		this.gameObject.SetActive (false);
	}

	public GameObject airstrike_tut;
	public void airstirke_tut () {
		airstrike_tut.SetActive (true);
	}
	public void airstrike_tut_complete () {
		PlayerPrefs.SetInt ("tut", 8);
		airstrike_tut.SetActive (false);
	}

	public GameObject medic_tut;
	public void medic_tut_ () {
		medic_tut.SetActive (true);
	}

	/// <summary>
	/// Step 9 makes Start hide the tutorial on every later load.
	/// </summary>
	public void medic_btn_complte () {
		PlayerPrefs.SetInt ("tut", 9);
		medic_tut.SetActive (false);
		is_tut_running = false;
		this.gameObject.SetActive (false);
	}

	public void make_mouse_look_true () {
		mouse_look_script.enabled = true;
	}
}
