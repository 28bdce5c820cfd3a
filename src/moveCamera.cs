/*
 * Moves the UI camera toward one of the zooming_position targets and tells the matching inventory
 * category to animate. Indices 1, 2 and 3 pick the objects named zoom, stabilizer and Clip_size
 * and stop the weapon's rotation. Any other index returns to the overview: it re-enables the
 * category buttons, sends back_from_all to the open category and resumes rotation.
 */
using UnityEngine;

public class moveCamera : MonoBehaviour 
{

    public float speed = 1.5f;


    private bool start_move;

    public Transform[] zooming_position;
    private rotating rotatingGameobjectClass;
    private Transform target;
   


	void OnEnable () {
        // Each enable snaps the camera to position 0 and finds rotating on the object tagged
        // weapon, which must be active at that moment.
        transform.position = zooming_position[0].position;
        rotatingGameobjectClass = GameObject.FindGameObjectWithTag("weapon").GetComponent<rotating>();

	}
	
	void Update () 
    {
        if(start_move)
        {
            
            // Lerp with a fraction of speed*deltaTime covers a share of the remaining gap each
            // frame, so the camera eases in and only approaches the target. At speed 1.5 and 60
            // fps it closes 2.5% per frame. start_move is never cleared, so the camera keeps
            // following.
            transform.position = Vector3.Lerp(transform.position, target.position, speed * Time.deltaTime);
            float distance_remainder = Vector3.Distance(transform.position, target.position);
        }
	}

    public void new_target_is(int target_index)
    {
        
        target = zooming_position[target_index];
		start_move = true;
        if (target_index == 1)
        {
            rotatingGameobjectClass.isrotating = false;
            GameObject.Find("zoom").SendMessage("zoom_pressed");
        }
        else if(target_index == 2)
        {
            rotatingGameobjectClass.isrotating = false;
            GameObject.Find("stabilizer").SendMessage("stab_pressed");
        }
        else if (target_index == 3)
        {
            rotatingGameobjectClass.isrotating = false;
            GameObject.Find("Clip_size").SendMessage("clip_pressed");
        }
        else
        {
            GameObject.FindGameObjectWithTag("upgrade_gun").GetComponent<buttons_on_off>().all_active_btns();
            
            // Only the first flag that is set gets its object messaged.
            if(inventory.is_zoom){
                GameObject.Find("zoom").SendMessage("back_from_all");
            }
			else if(inventory.is_stab){
			     GameObject.Find("stabilizer").SendMessage("back_from_all");
		    }
            else if(inventory.is_clip){
			     GameObject.Find("Clip_size").SendMessage("back_from_all");
		    }
            rotatingGameobjectClass.isrotating = true;
        }
    }
}
