/*
 * On Start, sends allow_rotate to player1, which any component with that method, such as testing,
 * receives, and starts a coroutine that only waits 3 s.
 */
using UnityEngine;
using System.Collections;

public class tester1 : MonoBehaviour {

	public GameObject player1;
	public GameObject player2;
	// Use this for initialization
	void Start () {

		player1.SendMessage ("allow_rotate");
		StartCoroutine (change_routine ());
	}

	IEnumerator change_routine () {
		yield return new WaitForSeconds (3f);
	}
}
