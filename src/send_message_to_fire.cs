/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class send_message_to_fire : MonoBehaviour 
{


	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
