/*
 * Moves a player bullet or rocket toward a preset target point and applies effects when it
 * arrives. Bullets fly at 500 units per second, send damage_is to targets tagged as characters,
 * and are destroyed on arrival or after five seconds. Rockets pass target to my_missile and spawn
 * an explosion once within one unit of it. Surface tags choose follow-ups such as exploding
 * barrels or metal impact effects.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour 
{

public Transform hit_transform;
[HideInInspector] public Vector3 target;
[HideInInspector] public GameObject target_object;
[HideInInspector] public float damage_is;
public bool is_rocket;
public GameObject explosion;
bool is_call;
player_damage_controller player_damage_script;

public GameObject sand_effect_prefab;
public GameObject water_effect_prefab;    
public GameObject wood_effect_prefab;
public GameObject metal_effect_prefab;
public GameObject metal_effect_prefab_impact;

private bool one_time;

private float max_explode_distance = 15f;
private float min_explode_distance = 6f;

	void Start () 
	{
	

	// A zero target counts as unset, so the projectile is removed at once.
	if(target == Vector3.zero) //check for 0 destroy in start
	Destroy(gameObject);

	if(!is_rocket) //destroy in start only for bullets
	Destroy(gameObject,5.0f);

	// Rockets steer themselves through my_missile, so only bullets are aimed here.
	if(!is_rocket) //code not for rocket
	transform.LookAt(target);//target the position the bullet need to fly
	else
	GetComponent<my_missile>().target = target;

	}

	void Update () 
	{

	if(is_rocket) //rocket collision
	{
		float dist = Vector3.Distance(transform.position,target);

		// one_time stops the explosion from spawning again during the one-second delay before
		// destruction.
		if(dist<1 && !one_time)
		{
		Instantiate(explosion,transform.position,Quaternion.identity);
		one_time=true;

		Destroy(gameObject,1.0f);
		}
	}

	// Exact equality is reached because MoveTowards returns target itself once the remaining
	// distance is within one step.
	if(transform.position == target && target_object!=null)//checking with position and the target transform
	{

	if (target_object.GetComponent<heli_controller>()) 
	{
		// A heli_controller target takes 5010 whatever its tag, and this send requires a receiver.
		damage_is = 5010;
		target_object.SendMessage("damage_is",damage_is);
	}

	if(!is_rocket && target_object!=null)
	{
		if(target_object.tag == "Enemy") 
		{
		target_object.SendMessage("damage_is",damage_is,SendMessageOptions.DontRequireReceiver);
		}
		else if(target_object.tag == "enemy_soldier")
		{
		target_object.SendMessage("damage_is",damage_is,SendMessageOptions.DontRequireReceiver);
		}
		else if(target_object.tag == "cop") 
		{
		target_object.SendMessage("damage_is",damage_is,SendMessageOptions.DontRequireReceiver);
		}
		else if(target_object.tag == "agent")
		{
		target_object.SendMessage("damage_is",damage_is,SendMessageOptions.DontRequireReceiver);
		}
		else if(target_object.tag == "public") 
		{
		target_object.SendMessage("damage_is",damage_is,SendMessageOptions.DontRequireReceiver);
		}
	}


	if(target_object!=null && target_object.tag == "wall")
	{
		//nothing happens on a wall
	}
	else if(target_object!=null && target_object.tag == "explosion_barrel")
	{
		target_object.SendMessage("explode_barrel");
	}
	else if(target_object!=null && target_object.tag=="sand")
	{
	}
	else if(target_object!=null && target_object.tag=="water")
	{
	}
	else if(target_object!=null && target_object.tag=="wood")//bullet damage on the heli.
	{
		if (target_object.GetComponent<heli_controller>()) 
		{
			damage_is = 100;
			target_object.SendMessage("damage_is",damage_is);
		}

	}
	else if(!is_rocket && target_object!=null && target_object.tag=="metal")
	{

		Instantiate(metal_effect_prefab,transform.position,Quaternion.identity);

		if (target_object.GetComponent<heli_controller>()) 
		{
		damage_is = 100;
		target_object.SendMessage("damage_is",damage_is);
		}

	}

	// Destroy is deferred to the end of the frame, so the move below still runs once this frame.
	if(!is_rocket)
	{
	Destroy(gameObject);
	}

	}

	if(!is_rocket)
	{
	transform.position = Vector3.MoveTowards(transform.position, target, 500 * Time.deltaTime);
	}

	}

}
