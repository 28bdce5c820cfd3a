/*
 * Shows the mesh every mode_val frames and hides it again one second later through Invoke.
 */
using UnityEngine;

public class lights_on_off : MonoBehaviour 
{
	private int counter = -1;
	public int mode_val = 8;
	
	void Update () 
	{
	if(counter%mode_val==0)
		{
		GetComponent<MeshRenderer>().enabled=true;

		Invoke("disable",1.0f);

		}
	counter++;
	}


	public void disable()
	{
	GetComponent<MeshRenderer>().enabled=false;
	}
}
