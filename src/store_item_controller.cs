using UnityEngine;

/// <summary>
/// Spends the level's items, kept in the PlayerPrefs counts the menu seeds, and shows the counts
/// on the in-game GUI.
/// </summary>
public class store_item_controller : MonoBehaviour {

	InGameGUI gui_script;

	void Start () {
		calculate_variable_values ();
	}

	public void calculate_variable_values () {
		if (gui_script == null) {
			gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		}
		// No shield count is kept, so the GUI gets 0 shields.
		gui_script.set_items_gui_values (PlayerPrefs.GetInt ("air_strike_count"), PlayerPrefs.GetInt ("medic_pack_count"), 0, PlayerPrefs.GetInt ("rocket_count"));
	}

	public void bombard_enemies () {
		spend ("air_strike_count");
		// Both lists are taken before anyone dies, so a wave released by the last kill is spared.
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag ("enemy_soldier");
		GameObject[] vehicles = GameObject.FindGameObjectsWithTag ("Enemy");
		foreach (GameObject enemy in soldiers) {
			enemy.SendMessage ("die_with_air_strike");
		}
		foreach (GameObject enemy in vehicles) {
			enemy.SendMessage ("die_with_air_strike");
		}
		calculate_variable_values ();
	}

	public void use_medic_kit () {
		spend ("medic_pack_count");
		// Only the active rig is found: the first-person one, or the tank.
		player_damage_controller player = FindObjectOfType (typeof(player_damage_controller)) as player_damage_controller;
		if (player != null) {
			player.use_medic_kit ();
		}
		calculate_variable_values ();
	}

	public void consume_rocket () {
		spend ("rocket_count");
		calculate_variable_values ();
	}

	void spend (string item_key) {
		PlayerPrefs.SetInt (item_key, PlayerPrefs.GetInt (item_key) - 1);
	}
}
