/*
 * Switches the _EMISSION shader keyword on this object's SkinnedMeshRenderer material, starting
 * with it off. The .material property yields this renderer's own material instance.
 */
using UnityEngine;

public class off_on_emission : MonoBehaviour
{
    
	void Start () 
	{
        gameObject.GetComponent<SkinnedMeshRenderer>().material.DisableKeyword("_EMISSION");
	}
	void Update () 
	{
	}

    public void on()
    {
        gameObject.GetComponent<SkinnedMeshRenderer>().material.EnableKeyword("_EMISSION");
    }
    
    public void off()
    {
        gameObject.GetComponent<SkinnedMeshRenderer>().material.DisableKeyword("_EMISSION");
    }
}
