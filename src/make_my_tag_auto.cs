/*
 * On start, optionally retags this object with tag_to_assign_string and optionally hides its
 * MeshRenderer when one exists.
 */
using UnityEngine;

public class make_my_tag_auto : MonoBehaviour 
{
	
	public bool remove_mesh;
	public bool assign_tag;
	public string tag_to_assign_string;

	void Start () 
	{
		
		if(assign_tag)
		{
		gameObject.tag = tag_to_assign_string;
		}

		if(remove_mesh && GetComponent<MeshRenderer>()!=null)
		{
		GetComponent<MeshRenderer>().enabled=false;
		}
		
	}
}
