/*
 * Once SetMountPoint supplies a target, moves this object toward it at 5 units per second; each
 * enable clears the assignment, so movement waits for a new call.
 */
using UnityEngine;

public class HorseRide : MonoBehaviour 
{
	private Transform horse_mount_point;
	private bool wait_for_assign=true;

	void Start () 
	{
	
	}

	void OnEnable()
	{
		wait_for_assign=true;
	}

	public void SetMountPoint(Transform point)
	{
		horse_mount_point=point;
		wait_for_assign=false;
	}

	void Update () 
	{
	
		if(!wait_for_assign)
		{
			transform.position=Vector3.MoveTowards(transform.position,horse_mount_point.position, 5*Time.deltaTime);
		}
	}
}
