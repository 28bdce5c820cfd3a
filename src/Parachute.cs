using UnityEngine;

/// <summary>
/// Switched on and off by other scripts; it has no behaviour of its own.
/// </summary>
public class Parachute : MonoBehaviour
{
}
