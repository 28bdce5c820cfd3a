using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{
    /// <summary>
    /// Set while a golden bullet plays; the level clock waits meanwhile.
    /// </summary>
    public static bool is_golden_bullet;
}
