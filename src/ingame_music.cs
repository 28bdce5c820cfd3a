/*
 * Plays the AudioSource's assigned clip from Start and switches once to clip2 when an alarm is
 * raised.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour {

	public AudioClip clip1; 
	public AudioClip clip2; 
	public static bool is_alarm = false;
	private bool flag_alarm;
	GameManager game_manager_script;
	void Start () {
		game_manager_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<GameManager> ();
		GetComponent<AudioSource> ().Play ();
	}

	public void change_music (){
		// flag_alarm lets only the first call swap the clip; the static is_alarm lets other
		// scripts read the alarm state without a reference.
		if (flag_alarm == false) {
			is_alarm = true;
			flag_alarm = true;
			GetComponent<AudioSource> ().Stop ();
			GetComponent<AudioSource> ().clip = clip2;
			GetComponent<AudioSource> ().Play ();
		}else {
			return;
		}
	}
}
