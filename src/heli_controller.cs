using UnityEngine;

public class heli_controller : MonoBehaviour {

	public float health = 5000f;
	bool is_destroyed;

	/// <summary>
	/// The helicopter is counted and removed once, when its health reaches 0.
	/// </summary>
	public void damage_is (float damage) {
		health -= damage;
		if (health <= 0 && !is_destroyed) {
			is_destroyed = true;
			GameManager.heli_destroyed++;
			Destroy (gameObject);
		}
	}
}
