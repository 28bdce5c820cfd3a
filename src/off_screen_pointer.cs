/*
 * Empty component with no fields or methods, so it adds no behaviour.
 */
using UnityEngine;

public class off_screen_pointer : MonoBehaviour 
{


}
