/*
 * Leads the first main-menu visit through a chain of panels: each handler hides the current panel
 * and shows the next, in the order settings, store, in-app, weapon, upgrade, weapon back,
 * missions, level one. Progress is stored under the PlayerPrefs key "tut_main_menu", and the
 * level-two panel is shown on a later visit.
 */
using UnityEngine;
using kakera;

public class tutorial_main_menu : MonoBehaviour {

	public static bool is_tut_main_menu_running = false;
	public GameObject setting_panel_tut;

	public GameObject settings_back_tut;
	public GameObject store_panel;
	public GameObject store_back_btn;
	public GameObject in_app_panel;
	public GameObject in_app_back_btn;
	public GameObject weapon_panel;
	public GameObject weapon_back_btn;
	public GameObject upgrade;
	public GameObject mission_panel;
	public GameObject level_one_panel;
	public GameObject level_two_panel;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so the first visit begins the chain and stores 1; a
		// stored 1 leaves the tutorial active without setting the flag.
		if (PlayerPrefs.GetInt ("tut_main_menu") == 0) {
			PlayerPrefs.SetInt ("tut_main_menu", 1);
			is_tut_main_menu_running = true;
		}else if (PlayerPrefs.GetInt ("tut_main_menu") == 2) {
			is_tut_main_menu_running = true;
			PlayerPrefs.SetInt ("tut_main_menu", 3);
			level_two_panel.SetActive (true);
		}else if (PlayerPrefs.GetInt ("tut_main_menu") >= 3) {
			is_tut_main_menu_running = false;
			this.gameObject.SetActive (false);
		}
	}

	public void settings_tut () {
		setting_panel_tut.SetActive (true);
	}

	/// <summary>
	/// Each handler expects the one before it to have run, since it hides the panel that one
	/// showed.
	/// </summary>
	public void seetings_back () {
		setting_panel_tut.SetActive (false);
		settings_back_tut.SetActive (true);
	}

	public void store_tut () {
		settings_back_tut.SetActive (false);
		store_panel.SetActive (true);
	}

	public void store_back () {
		store_panel.SetActive (false);
		store_back_btn.SetActive (true);
	}

	public void in_app_ () {
		store_back_btn.SetActive (false);
		in_app_panel.SetActive (true);
	}

	public void in_app_back_bt () {
		in_app_panel.SetActive (false);
		in_app_back_btn.SetActive (true);
	}

	public void open_weapon () {
		in_app_back_btn.SetActive (false);
		weapon_panel.SetActive (true);
	}

	public void upgrade_click () {
		weapon_panel.SetActive (false);
		upgrade.SetActive (true);
	}

	public void upgrade_kthm () {
		upgrade.SetActive (false);
		weapon_back_btn.SetActive (true);
	}

	public void mission_panel_open () {
		weapon_back_btn.SetActive (false);
		mission_panel.SetActive (true);
	}

	public void level_one () {
		mission_panel.SetActive (false);
		level_one_panel.SetActive (true);
	}

	/// <summary>
	/// Storing 2 makes the next main-menu Start resume at the level-two panel.
	/// </summary>
	public void level_one_complete () {
		level_one_panel.SetActive (false);
		PlayerPrefs.SetInt ("tut_main_menu", 2);
		this.gameObject.SetActive (false);
		is_tut_main_menu_running = false;
	}

	/// <summary>
	/// Stores 4, which Start also treats as finished.
	/// </summary>
	public void level_two_complete () {
		level_two_panel.SetActive (true);
		PlayerPrefs.SetInt ("tut_main_menu", 4);
		this.gameObject.SetActive (false);
		is_tut_main_menu_running = false;
	}
}
