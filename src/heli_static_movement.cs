/*
 * On start, caches this object's transform and resets its rotation to identity.
 */
using UnityEngine;

public class heli_static_movement : MonoBehaviour 
{

	private Transform trans;

	void Start () 
	{

		trans = gameObject.transform;
		gameObject.transform.rotation=Quaternion.identity;
	
	}

	void Update () 
	{
	
	}
}
