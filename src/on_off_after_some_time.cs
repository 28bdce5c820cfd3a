/*
 * Declares particle systems and a wait time, but its methods have empty bodies, so calling them
 * has no effect.
 */
using UnityEngine;

public class on_off_after_some_time : MonoBehaviour 
{

public ParticleSystem[] myParticles;

private int temp;
public float time_to_wait=2.0f; 

	void Start () 
	{
	
	}

	public void coroutine_method()
	{
	}

	public void CeaseFire()
	{
	
	}
	

	public void FIRE_LongBurst()
	{
	
	}

}
