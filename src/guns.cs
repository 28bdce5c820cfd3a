/*
 * Keeps a per-weapon unlocked flag in PlayerPrefs under "weapons_unlocked_<n>" and shows either
 * the locked or the unlocked object. Missing keys start at 0, and weapon_selection.buy_weapon
 * later sets them to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class guns : MonoBehaviour {

    public int this_weapon_no = 1;
    public GameObject locked_obj;
    public GameObject unlocked_obj;
    int max_upgrade_limit = 5;
    private string weapon_string;

    void Awake()
    {
        weapon_string = this_weapon_no.ToString();
        set_player_prefs();
    }
    void Start () {
	}
    void OnEnable()
    {
        activate_lock_unlock();
    }
    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("weapons_unlocked_" + weapon_string))
        {
            PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 0);
        }
        // Rewritten on every Awake, so weapon 1 is unlocked even if its key was stored as 0.
        if (this_weapon_no == 1)
        {
            PlayerPrefs.SetInt("weapons_unlocked_" + weapon_string, 1);
        }
    }
    public void activate_lock_unlock()
    {
        if (PlayerPrefs.GetInt("weapons_unlocked_" + weapon_string) == 0)
        {
            locked_obj.SetActive(true);
            unlocked_obj.SetActive(false);
        }
        else
        {
            locked_obj.SetActive(false);
            unlocked_obj.SetActive(true);
        }
    }
}
