/*
 * Runs the stab sequence: shows the knife with a scream, plays the cutting sound, and kills the
 * object tagged "public".
 */
using UnityEngine;

public class stab_manager : MonoBehaviour {

	public GameObject knife;
	public AudioClip knife_cutting;
	public AudioClip man_screaming;
	void Start () {
	
	}

	void Update () {
	
	}

	/// <summary>
	/// Sets "die" on the first Animator under the "public" object, enables its destroy_after, and
	/// tells the "breath" object stab_enemy_die.
	/// </summary>
	public void testing () {
        GameObject.FindGameObjectWithTag("public").GetComponentInChildren<Animator>().SetBool("die", true);
        GameObject.FindGameObjectWithTag("public").GetComponent<destroy_after>().enabled = true;
		GameObject.FindGameObjectWithTag ("breath").SendMessage ("stab_enemy_die");
	}

	public void play_audio(){
		GetComponent<AudioSource>().PlayOneShot (knife_cutting);
	}

	public void play_trying_sound () {
		knife.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (man_screaming);
	}
}
