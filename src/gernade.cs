using UnityEngine;

public class gernade : MonoBehaviour
{
    /// <summary>
    /// Where a thrown grenade lands.
    /// </summary>
    public Transform gernade_hit_pos;
}
