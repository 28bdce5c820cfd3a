using UnityEngine;

/// <summary>
/// Settings shared by the menu and the level: the sound and music volumes (1 on, 0 off) and the
/// flags set when a level hands control back to the menu.
/// </summary>
public class GameManager1 : MonoBehaviour
{
    public static bool ingame;
    public static bool make_weapon_selection;
    public static float sound_volume = 1f;
    public static float music_volume = 1f;
}
