using UnityEngine;

/// <summary>
/// What the menu hands to the level: the chosen weapon (saved) and its upgrade levels.
/// </summary>
public class game_data : MonoBehaviour
{
    static game_data instance;
    public static bool is_game_end;

    public int ist_clip_size;
    public int ist_damage;
    public int zoom;

    public static game_data Instance
    {
        get
        {
            // Made on first use and kept across scene loads.
            if (instance == null)
            {
                GameObject obj = new GameObject("game_data");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<game_data>();
            }
            return instance;
        }
    }

    public int get_ist_weapon_no()
    {
        // Weapon 1 is always unlocked, so it is the default.
        return PlayerPrefs.GetInt("ist_weapon_no", 1);
    }

    public void set_ist_weapon_no(int weapon_no)
    {
        PlayerPrefs.SetInt("ist_weapon_no", weapon_no);
    }
}
