/*
 * Clears the shared InGameGUI.is_airstrike_start flag whenever this component is disabled.
 */
using UnityEngine;

public class on_disable : MonoBehaviour 
{

	void OnDisable()
	{

		if(InGameGUI.is_airstrike_start)
		{
		InGameGUI.is_airstrike_start=false;
		}
		
	}
}
