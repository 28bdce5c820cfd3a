using UnityEngine;

public class agent_path_properties : MonoBehaviour {

    /// <summary>
    /// Plain per-waypoint flags set in the Inspector; no logic here.
    /// </summary>
    public bool is_action_point;
    public bool last_point;
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
