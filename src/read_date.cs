using UnityEngine;

/// <summary>
/// Build flag: a development release shows ads on the menu's panel changes.
/// </summary>
public class read_date : MonoBehaviour
{
    public static bool dev_release = false;
}
