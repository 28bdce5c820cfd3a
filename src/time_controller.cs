using UnityEngine;

public class time_controller : MonoBehaviour {


	/// <summary>
	/// The default is overwritten in Start by the environment's array_start_pos.total_time.
	/// </summary>
	float total_time = 90f;
	bool time_stop = true;
	float init_time;
	float end_time;
	InGameGUI gui_script;
	float time_change_at;
	array_start_pos env_meta_script;
	// Use this for initialization
	void Start () {
		env_meta_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
		time_stop = false;
		init_time = Time.time;
		if (GameObject.FindGameObjectWithTag ("ingamegui") != null) {
			gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		}
		total_time = env_meta_script.total_time;
		end_time = init_time + total_time;
		// The GUI refreshes once per whole second; for example, with total 90 the first update
		// happens when 89 remain.
		time_change_at = total_time-1;
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown stops while golden_effect_controller.is_golden_bullet is set, but end_time
		// is fixed, so that paused time still counts down once it resumes.
		if (golden_effect_controller.is_golden_bullet) {
			return;
		}
		if (time_stop) {
			return;
		}

		total_time = end_time - Time.time;
		if (total_time <= time_change_at) {
			// gui_script is only set if an "ingamegui" object existed at Start.
			if (gui_script != null) {
				gui_script.time_remain = total_time;
				gui_script.update_time_gui ();
			}
			time_change_at = time_change_at - 1;
		}

		if (total_time <= 0) {
			// Set before calling time_finished so the enemy switch happens only once.
			time_stop = true;
			time_finished ();
		}
	}

	public void time_finished () {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		if (enemies.Length > 0) {
			foreach (GameObject enemy in enemies) {
				enemy.GetComponent<enemy_movement2>().enabled = false;
				enemy.GetComponent<enemy_attacking_1>().enabled = true;
			}
		}
		// Civilians get the alarm message 2 s after the enemies start attacking.
		Invoke ("alert_public",2);
	}

	public void alert_public () {
		GameObject[] public_gameobjects = GameObject.FindGameObjectsWithTag ("public");
		if (public_gameobjects.Length > 0) {
			foreach (GameObject go in public_gameobjects) {
				go.SendMessage ("fire_has_been_called");
			}
		}
	}

	public void add_time (float time_to_add) {
		// Pushes the deadline back; the GUI tick stays on whole seconds of the new remaining
		// time, so the tick at 0 still comes.
		end_time = end_time + time_to_add;

		total_time = end_time - Time.time;

		if (gui_script != null) {
			gui_script.time_remain = total_time;
			gui_script.update_time_gui ();
		}
		time_change_at = Mathf.Floor (total_time);
	}
}
