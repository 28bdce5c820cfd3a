using UnityEngine;

/// <summary>
/// Switches the player between the third-person walker, the first-person rig and the tank, and
/// fades the screen between them.
/// </summary>
public class player_switcher : MonoBehaviour {

	public static bool tank_action_started;

	public GameObject player;
	public GameObject first_person;
	public GameObject tank;
	public GameObject fade_image;

	void Awake () {
		tank_action_started = false;
	}

	public void switch_to_ist_person (Transform pos) {
		first_person.transform.position = pos.position;
		first_person.transform.rotation = pos.rotation;
		first_person.SetActive (true);
		player.SetActive (false);
	}

	public void switch_to_3rd_person () {
		first_person.SetActive (false);
		player.SetActive (true);
		// Only the route walker has give_next_pos.
		player.SendMessage ("give_next_pos", SendMessageOptions.DontRequireReceiver);
	}

	public void switch_to_tank (Transform pos) {
		tank_action_started = true;
		tank.transform.position = pos.position;
		tank.transform.rotation = pos.rotation;
		tank.SetActive (true);
	}

	public void fade_in_call () {
		fade_image.SetActive (true);
		// Fading in takes 1.25 s; fading out takes 3.25 s, as in the menu.
		fade_image.GetComponent<Fade_Manager_F> ().Fade (true, 1.25f);
	}

	public void fade_out_call () {
		fade_image.SetActive (true);
		fade_image.GetComponent<Fade_Manager_F> ().Fade (false, 3.25f);
	}

	/// <summary>
	/// The stabbed enemy is down: the player lets go of the hostage pose and walks on to the point
	/// the walker already holds.
	/// </summary>
	public void stab_enemy_die () {
		player.GetComponent<Animator> ().SetBool ("hostage", false);
	}
}
