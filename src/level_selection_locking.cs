/*
 * Each time this object is enabled, it reads the saved unlock count and shows, for every level of
 * the selected mission, either its unlocked button, with the animator flag set, or its locked one.
 */
using UnityEngine;

public class level_selection_locking  : MonoBehaviour {

	private int mission_selected ;
	public GameObject[] unlocked_levels;
	public GameObject[] locked_levels; 

	private int levels_unlocked = 1;

	// Use this for initialization
	void OnEnable () {
		
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		mission_selected = main_menu_1.mission_no;
		int final_level_to_be_shown = 0;
		// The unlock count divided by the mission size picks the mission in progress; with 5
		// levels per mission and 7 unlocked, mission 1 shows 7 % 5 = 2 levels.
		if (levels_unlocked / mission_sel_locking.levels_in_mission == mission_selected) {
			


			final_level_to_be_shown = levels_unlocked % mission_sel_locking.levels_in_mission;

		} else if (levels_unlocked / mission_sel_locking.levels_in_mission < mission_selected) {
			final_level_to_be_shown = 0;
		} else {
			// An earlier mission is fully open, since the loop stops at the mission size.
			final_level_to_be_shown = levels_unlocked;
		} 

		// Counting from 1 needs arrays of mission size plus one; slot 0 is never touched.
		for (int level = 1; level <= mission_sel_locking.levels_in_mission; level++) {
			if (level <= final_level_to_be_shown) {
				unlocked_levels [level].SetActive (true);
				unlocked_levels [level].GetComponent<Animator>().SetBool("unlocked", true);
			} else {
				unlocked_levels [level].SetActive (false);
			}

			if (level > final_level_to_be_shown) {
				locked_levels [level].SetActive (true);
			} else {
				locked_levels [level].SetActive (false);
			}
		}

		Camera.main.SendMessage ("Click");
	}
}
