/*
 * Homing missile that destroys itself after time_to_die seconds and plays a launch clip. Each
 * physics step it drives its Rigidbody forward while turning toward target. If it hits an object
 * tagged Enemy or enemy_soldier, it sends die_with_air_strike, stops smoke emission and destroys
 * itself.
 */
using UnityEngine;

public class my_missile : MonoBehaviour 
{
	
	public float time_to_die = 5.0f;

	public float missileVelocity = 100f; //Speed of the missile
	public float turn = 20f; //For rotation of missile
	public Vector3 target = Vector3.zero; //Target position
	public ParticleSystem SmokePrefab;
	public AudioClip missileClip;

	public float fuseDelay; //no use for this now

	Rigidbody homingMissile; //Rigidbody of missile

	void Start () 
	{
		Destroy(gameObject,time_to_die);

		//Storing rigidbody for easy use
		homingMissile = gameObject.GetComponent<Rigidbody>(); 

		if(missileClip!=null)
			AudioSource.PlayClipAtPoint(missileClip, transform.position);
	}

	public void target_is(Transform target_temp)
	{
	}

	void FixedUpdate ()
	{
		// A zero target counts as unset, so no thrust or steering is applied until one is
		// assigned.
		if (target == Vector3.zero || homingMissile == null) 
			return;
		homingMissile.velocity = transform.forward * missileVelocity;
		
		Quaternion targetRotation = Quaternion.LookRotation (target - transform.position);
		
		// RotateTowards caps each physics step at turn degrees, 20 by default, so tighter turns
		// take several steps.
		homingMissile.MoveRotation (Quaternion.RotateTowards (transform.rotation, targetRotation, turn));
	}
	
	void OnCollisionEnter(Collision theCollision) 
	{
		if(theCollision.gameObject.tag=="Enemy" || theCollision.gameObject.tag=="enemy_soldier") 
		{
			theCollision.gameObject.SendMessage("die_with_air_strike");
			SmokePrefab.emissionRate=0;
			Destroy(gameObject);
		}
	}

}
