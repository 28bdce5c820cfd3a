using UnityEngine;

public class enemy_spawner : MonoBehaviour
{
    /// <summary>
    /// The rockets the level hands out.
    /// </summary>
    public static int max_rockets;
}
