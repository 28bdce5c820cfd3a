using UnityEngine;

public class Gun : MonoBehaviour
{
    /// <summary>
    /// Head shots made in the level, shown on the success panel.
    /// </summary>
    public static int head_shot_count;
}
