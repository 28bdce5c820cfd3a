/*
 * rocket_hit moves this object to the hit point and spawns an explosion. One frame later it
 * damages each enemy_soldier by distance: 1500 inside min_explode_distance and 50 inside
 * max_explode_distance.
 */
using UnityEngine;
using System.Collections;


public class rocket_damage_controller : MonoBehaviour 
{
	
public GameObject explosion;
private float damage_is;
public float max_explode_distance = 15;
public float min_explode_distance;

void Start () 
{
	
}

void Update () 
{
	
}


public void rocket_hit(Transform pos)
{
	transform.position=pos.position;
	
	Instantiate(explosion,pos.position,Quaternion.identity);

	StartCoroutine(check_and_strike());
}

IEnumerator check_and_strike()
{
	yield return null;

	GameObject[] objs = GameObject.FindGameObjectsWithTag("enemy_soldier");


	foreach(GameObject the_obj in objs)
	{
		if(the_obj!=null)
		{	


			float dist = Vector3.Distance(the_obj.transform.position,transform.position);

			// With min_explode_distance left at 0, no soldier takes 1500; one 10 units away takes
			// 50 under the default maximum of 15.
			if(dist < min_explode_distance && the_obj!=null)
			{
				damage_is = 1500.0f;
				the_obj.SendMessage("damage_is",damage_is);
			}
			else if(dist < max_explode_distance && the_obj !=null)
			{
				the_obj.SendMessage("damage_is",50.0f);
			}
		}


	}
	
}

}
