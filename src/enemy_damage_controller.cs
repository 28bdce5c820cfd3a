using UnityEngine;

/// <summary>
/// An enemy's health. A kill is counted once, by the enemy's tag, and when no soldier is left the
/// env object is told to release the next wave.
/// </summary>
public class enemy_damage_controller : MonoBehaviour {

	public float health = 100f;
	bool is_dead;

	public void damage_is (float damage) {
		health -= damage;
		if (health <= 0) {
			die ();
		}
	}

	public void die_with_air_strike () {
		die ();
	}

	public void die_with_barrel_explosion () {
		die ();
	}

	void die () {
		if (is_dead) {
			return;
		}
		// A vehicle's riders are its children and die with it, each counted.
		foreach (enemy_damage_controller enemy in GetComponentsInChildren<enemy_damage_controller> ()) {
			enemy.count_kill ();
		}
		Destroy (gameObject);
		if (GameObject.FindGameObjectsWithTag ("enemy_soldier").Length == 0) {
			GameObject.FindGameObjectWithTag ("env").SendMessage ("enable_next_wave");
		}
	}

	void count_kill () {
		if (is_dead) {
			return;
		}
		is_dead = true;
		if (gameObject.tag == "enemy_soldier") {
			GameManager.soldier_killed++;
		} else if (gameObject.tag == "Enemy") {
			GameManager.humvee_destroyed++;
		}
		// Untagged at once, so the search for soldiers left and later tag searches skip the dead.
		gameObject.tag = "Untagged";
	}
}
