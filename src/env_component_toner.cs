/*
 * On start, it turns off every MeshCollider and destroys every LODGroup, BoxCollider and Animator
 * that FindObjectsOfType returns. This affects all active objects in the scene, not just this one.
 * Destroy takes effect at the end of the frame, so the components are still present during the
 * rest of this Start.
 */
using UnityEngine;

public class env_component_toner : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        MeshCollider[] mesh_collider = FindObjectsOfType(typeof(MeshCollider)) as MeshCollider[];
        foreach (MeshCollider _temp_mesh_collider in mesh_collider)
        {
            if (_temp_mesh_collider.gameObject.GetComponent<MeshCollider>() != null)
            {
                _temp_mesh_collider.enabled = false;

            }
        }

        LODGroup[] lod_group = FindObjectsOfType(typeof(LODGroup)) as LODGroup[];
        foreach (LODGroup _temp_lod_group in lod_group)
        {
            Destroy(_temp_lod_group);
        }

        BoxCollider[] boxcollider = FindObjectsOfType(typeof(BoxCollider)) as BoxCollider[];
        foreach (BoxCollider _temp_boxcollider_group in boxcollider)
        {
            Destroy(_temp_boxcollider_group);
        }

        Animator[] animat = FindObjectsOfType(typeof(Animator)) as Animator[];
        foreach (Animator _temp_anim in animat)
        {
            Destroy(_temp_anim);
        }

	}
}
