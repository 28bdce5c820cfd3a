/*
 * Data-only marker holding flags for what happens at this point, a chunk number to switch to, a
 * speed of 5 by default, and rotation limit vectors.
 */
using UnityEngine;

public class speed_giver : MonoBehaviour 
{

public bool is_change_chunk;
public int chunk_to_change_numeber; // chunk number to change the control to
public bool is_reached_chunk;

public bool is_action_point;
public bool is_tank_action_point;
public bool can_alert;
public bool can_fail_level;
public bool interjection_point;
public bool can_blast;
public bool is_stab_walk;
public bool is_stab;
public bool is_horse_point;
public bool is_horse_demount_point;
public float speed = 5.0f;

/// <summary>
/// The defaults hold 360 and -360 in x and y, with z at zero.
/// </summary>
public Vector3 rot_x_limits = new Vector3(360,-360,0);
public Vector3 rot_y_limits = new Vector3(360,-360,0);

}
