/*
 * Copies the position and rotation of a horse_guide-tagged child of the Player-tagged object onto
 * this object every frame between StartFollowing and StopFollowing; enabling the object turns
 * following off.
 */
using UnityEngine;

public class HorseManager : MonoBehaviour 
{
	private bool follow;
	private Transform _position;

	void OnEnable () 
	{
		follow=false;
	}
	
	public void StartFollowing()
	{
		GameObject player=GameObject.FindGameObjectWithTag("Player");

		for(int k=0;k<player.transform.childCount;k++)
		{
			Transform child=player.transform.GetChild(k);

			// If several children carry this tag, the last one found wins; if none does, _position
			// keeps its previous value.
			if(child.tag=="horse_guide")
				_position=child;
		}

		follow=true;
	}

	public void StopFollowing()
	{
		follow=false;
	}

	void Update () 
	{

		if(follow)
		{
			transform.position=_position.position;
			transform.rotation=_position.rotation;
		}

	}
}
