/*
 * Walks this character along a loop of waypoints taken from the transforms under the object tagged
 * "heli_spawn_pos", and runs the actions set on each waypoint's speed_giver when it arrives. Start
 * collects the points and picks the first target. Update moves and turns toward the target, checks
 * the distance every fifth frame, and on arrival handles horse, stab, chunk and action points,
 * then picks the next target one frame later through wait_and_assign. is_mounting_dismounting
 * holds the walk while the horse coroutines run, and stop_for_seconds holds it between arrival and
 * the next assign_pos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class SmoothPlayerMovement_FN : MonoBehaviour {

	public Transform[] pos_to_move;
	private Transform target_transform; 
	public float speed = 3f;
	private int counter;
	private int point_index;
	protected vThirdPersonInput tpInput;
	public float damping = 1f;
	private bool is_mounting_dismounting;

	public bool stop_for_seconds = true;

	void Start() {
		tpInput = GetComponent<vThirdPersonInput>();
		GameObject game_obj = GameObject.FindGameObjectWithTag ("heli_spawn_pos");
		// GetComponentsInChildren also returns the tagged object's own transform and deeper
		// descendants, so index 0 is the parent itself; because assign_pos increments first, the
		// first target is index 1.
		pos_to_move = game_obj.GetComponentsInChildren<Transform> ();
		assign_pos ();
	}

	/// <summary>
	/// Update has already set the mount animation. After 1.74 s the character is attached to the
	/// horse's mount point, and 0.26 s later HorseRide is turned off, walking speed becomes 7, the
	/// horse follows and runs, and its first "horse_dust" child starts emitting. Clearing the flag
	/// last lets Update resume.
	/// </summary>
	IEnumerator WaitToMountHorse (GameObject horse) {
		yield return new WaitForSeconds (1.74f);
		ShiftToHorseMountPoint (horse);
		yield return new WaitForSeconds (0.26F);
		GetComponent<HorseRide>().enabled = false;
		speed = 7f;
		horse.GetComponent<HorseManager> ().StartFollowing ();
		horse.GetComponent<Animator> ().SetBool ("horse_run", true);
		for (int child_no = 0; child_no < horse.transform.childCount; child_no++) {
			Transform child_tr = horse.transform.GetChild (child_no);
			if (child_tr.tag == "horse_dust") {
				child_tr.GetComponent<ParticleSystem> ().Play ();
				break;
			}
		}
		is_mounting_dismounting = false;
	}

	/// <summary>
	/// Update has already unparented and stopped the horse. This clears the mount animation and
	/// stops the dust, waits 0.5 s, moves the character to the offset mount point, and after
	/// another 0.5 s turns HorseRide off, sets speed 5 and releases Update.
	/// </summary>
	IEnumerator WaitToUnmountHorse (GameObject horse) {
		GetComponent<Animator> ().SetBool ("is_mounting_horse", false);
		for (int child_no = 0; child_no < horse.transform.childCount; child_no++) {
			Transform child_tr = horse.transform.GetChild (child_no);
			if (child_tr.tag == "horse_dust") {
				child_tr.GetComponent<ParticleSystem> ().Stop ();
				break;
			}
		}
		yield return new WaitForSeconds (0.5F);
		ShiftToHorseUnMountPoint (horse);
		yield return new WaitForSeconds (0.5F);
		GetComponent<HorseRide>().enabled = false;
		speed = 5f;
		is_mounting_dismounting = false;
	}

	/// <summary>
	/// Only the first child tagged "horse_mount_point" is used; with none, nothing is enabled or
	/// sent.
	/// </summary>
	private void ShiftToHorseMountPoint (GameObject horse) {
		for (int child_no = 0; child_no < horse.transform.childCount; child_no++) {
			Transform child_tr = horse.transform.GetChild (child_no);
			if (child_tr.tag == "horse_mount_point") {
				GetComponent<HorseRide> ().enabled = true;
				SendMessage ("SetMountPoint", child_tr);
				break;
			}
		}
	}

	private void ShiftToHorseUnMountPoint (GameObject horse) {
		for (int child_no = 0; child_no < horse.transform.childCount; child_no++) {
			Transform child_tr = horse.transform.GetChild (child_no);
			if (child_tr.tag == "horse_mount_point") {
				// The mount point itself is moved 1 unit along +x and 1 along -z in world space
				// before it is sent, so the character is set down beside the seat.
				Vector3 new_pos = new Vector3 (child_tr.position.x + 1, child_tr.position.y, child_tr.position.z-1);
				child_tr.position = new_pos;
				GetComponent<HorseRide> ().enabled = true;
				SendMessage ("SetMountPoint", child_tr);
				break;
			}
		}
	}

	void Update () {
		//moving forward

		if (tpInput.cc.isGrounded == false) {
			return;
		}

		// Walking pauses while airborne, during the "LandHigh" state of layer 0, while the
		// "hostage" bool is set, and during a mount or dismount.
		if (tpInput.cc.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("LandHigh")) {
			return;
		}

		if (tpInput.cc.GetComponent<Animator> ().GetBool ("hostage")) {
			return;
		}


		if (is_mounting_dismounting) {
			return;
		}
		if (stop_for_seconds == false) {
			// MoveTowards never overshoots; at speed 5 and 60 fps each step is about 0.083 units.
			float step = speed * Time.deltaTime;
			this.transform.position = Vector3.MoveTowards (this.transform.position , target_transform.position, step);
			Quaternion _lookRotation = Quaternion.LookRotation(target_transform.position - this.transform.position);
			// With damping 1 at 60 fps each frame closes about 1/60 of the remaining angle, so
			// turning trails the movement.
			transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime*damping);
			counter++;
			// Arrival is tested only every fifth frame, within 1 unit; since MoveTowards stops on
			// the target, the character can stand there for up to four frames first.
			if(counter >= 5){
				counter = 0;
				float dis = Vector3.Distance (this.transform.position, target_transform.position);
				if (dis <= 1f) {
					if (target_transform.GetComponent<speed_giver> ().is_horse_point) {
						GameObject[] horse_arr = GameObject.FindGameObjectsWithTag ("horse");
						GameObject nearest_horse = null;
						// No break here, so the last horse within 5 units in the tag search order
						// wins, not the closest one; with none in reach the walk goes on unmounted.
						for (int horse_no = 0; horse_no < horse_arr.Length; horse_no++) {
							if (Vector3.Distance (transform.position, horse_arr [horse_no].transform.position) < 5f) {
								nearest_horse = horse_arr [horse_no];
							}
						}
						if (nearest_horse != null) {
							GetComponent<Animator> ().SetBool ("is_mounting_horse", true);
							StartCoroutine ("WaitToMountHorse", nearest_horse);
							is_mounting_dismounting = true;
						}
					}

					if (target_transform.GetComponent<speed_giver> ().is_horse_demount_point) {
						GameObject[] horse_arr = GameObject.FindGameObjectsWithTag ("horse");
						GameObject nearest_horse = null;
						for (int horse_no = 0; horse_no < horse_arr.Length; horse_no++) {
							// Takes the first horse within 2 units; if none is that close, there is
							// nothing to dismount and the walk goes on.
							if (Vector3.Distance (transform.position, horse_arr [horse_no].transform.position) < 2f) {
								nearest_horse = horse_arr [horse_no];
								break;
							}
						}
						if (nearest_horse != null) {
							is_mounting_dismounting = true;
							// The horse is detached, stopped, and destroyed after 4 s, which is
							// after the 1 s dismount coroutine ends.
							nearest_horse.transform.parent = null;
							nearest_horse.GetComponent<Animator> ().SetBool ("horse_run", false);
							nearest_horse.GetComponent<HorseManager> ().StopFollowing ();
							StartCoroutine ("WaitToUnmountHorse", nearest_horse);
							Destroy (nearest_horse, 4f);
						}
					}

					if (target_transform.GetComponent<speed_giver> ().is_stab_walk) {
						GetComponent<Animator> ().SetBool ("stab_walk", true);
						speed = 1f;
					}

					// Setting "hostage" makes Update return early from the next frame on, so even
					// after the next target is assigned below, the walk stays stopped until that
					// bool is cleared elsewhere.
					if (target_transform.GetComponent<speed_giver> ().is_stab) {
						stop_for_seconds = true;
						GetComponent<Animator> ().SetBool ("hostage", true);
                        GameObject.FindGameObjectWithTag("public").GetComponentInChildren<Animator>().SetBool("taken",true);
						stop_for_seconds = true;
					}

					// Any non-stab-walk point resets speed to 5; a chunk-change point then raises
					// it to 10, and a reached-chunk point sets 5 again.
					if (!target_transform.GetComponent<speed_giver> ().is_stab_walk) {
						speed = 5f;
					}

					// Action points deactivate the character and return before the next target is
					// chosen, so the target stays on this point until give_next_pos is called.
					if (target_transform.GetComponent<speed_giver> ().is_action_point) {
						GameObject.FindGameObjectWithTag("breath").SendMessage("switch_to_ist_person",target_transform);
						this.gameObject.SetActive(false);
						return;
					}

					if (target_transform.GetComponent<speed_giver> ().is_tank_action_point) {
						GameObject.FindGameObjectWithTag("breath").SendMessage("switch_to_tank",target_transform);
						this.gameObject.SetActive(false);
						return;
					}

					if (target_transform.GetComponent<speed_giver> ().is_change_chunk) {
						GameObject.FindGameObjectWithTag("env").SendMessage("change_chunk",target_transform.GetComponent<speed_giver>().chunk_to_change_numeber);
						GameObject.FindGameObjectWithTag("breath").SendMessage("fade_in_call");
						speed = 10f;
					}

					if (target_transform.GetComponent<speed_giver> ().is_reached_chunk) {
						GameObject.FindGameObjectWithTag("breath").SendMessage("fade_out_call");
						speed = 5f;
					}

					// stop_for_seconds stays true until assign_pos runs next frame, so the arrival
					// actions are not run twice.
					StartCoroutine (wait_and_assign ());
					stop_for_seconds = true;
				}
			}
		}
	}

	public void take_cover () {
		
	}

	IEnumerator wait_and_assign () {
		yield return null;
		assign_pos ();
	}

	/// <summary>
	/// Worked example with points [P, A, B, C]: targets go A, B, C; then the index wraps to 0 and
	/// the array reverses to [C, B, A, P], so the target is C, where the character already stands,
	/// followed by B, A, P. The next wrap reverses back and targets P again.
	/// </summary>
	public void assign_pos () {
		point_index++;
		if (point_index >= pos_to_move.Length) {
			point_index = 0;
			for (int child_no = 0; child_no < pos_to_move.Length / 2; child_no++) {
				Transform tr = pos_to_move [child_no];
				pos_to_move [child_no] = pos_to_move [pos_to_move.Length - child_no - 1];
				pos_to_move [pos_to_move.Length - child_no - 1] = tr;
			}
		}
		target_transform = pos_to_move [point_index];
		stop_for_seconds = false;
	}

	void OnDestroy () {
		StopCoroutine ("wait_and_assign");
	}

	/// <summary>
	/// Lets other objects advance the walk, such as after an action point.
	/// </summary>
	public void give_next_pos () {
		assign_pos ();
	}

	/// <summary>
	/// Touching a "glow_weapon" trigger records its my_weapon_no id in game_data and removes the
	/// pickup after its own destroy_time.
	/// </summary>
	void OnTriggerEnter (Collider obj) {
		if (obj.tag == "glow_weapon") {
			game_data.Instance.set_ist_weapon_no (obj.gameObject.GetComponent<my_weapon_no> ().id);
			Destroy (obj.gameObject, obj.gameObject.GetComponent<my_weapon_no> ().destroy_time);
		}
	}
}
