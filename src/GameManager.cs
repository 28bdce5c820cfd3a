using UnityEngine;

/// <summary>
/// Level bookkeeping beside InGameGUI: the chosen level, the level's kills, and the end of the
/// game when the player dies, the time runs out or the last wave is cleared.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int level_no = 1;
	public static int soldier_killed;
	public static int humvee_destroyed;
	public static int heli_destroyed;
	public static bool waves_completed;
	public static int weapon_upgrade_no = 1;

	InGameGUI gui_script;
	bool game_won;

	void Awake () {
		// The counts are the level's own, so they start from zero with each level.
		soldier_killed = 0;
		humvee_destroyed = 0;
		heli_destroyed = 0;
		waves_completed = false;
		gui_script = GetComponent<InGameGUI> ();
	}

	void Update () {
		// Wave_manager sets waves_completed after the last wave; the level is then won, once.
		if (waves_completed && !game_won) {
			game_won = true;
			gui_script.game_is_ended (true);
		}
	}

	public void game_lost_called () {
		gui_script.game_is_ended (false);
	}

	public void player_dead () {
		game_lost_called ();
	}

	public void coins_increased () {
		show_values[] scripts = GameObject.FindObjectsOfType (typeof(show_values)) as show_values[];
		foreach (show_values item in scripts) {
			item.show ();
		}
	}
}
