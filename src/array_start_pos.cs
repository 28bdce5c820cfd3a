using UnityEngine;

/// <summary>
/// Level data on the env object: where the player starts and how long the level lasts, in seconds.
/// </summary>
public class array_start_pos : MonoBehaviour
{
    public Transform player_start_pos;
    public float total_time = 90f;
}
