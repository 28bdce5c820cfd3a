using UnityEngine;

public class Humvee_Movement : MonoBehaviour
{
    /// <summary>
    /// Where the humvee drives to; a replacement humvee takes over its target.
    /// </summary>
    public Transform target;
}
