/*
 * On a gun's panel, shows either the equip or the equipped button, depending on whether this gun's
 * number matches the weapon number held in game_data. btn_equip has weapon_selection write its
 * current weapon into game_data and then refreshes the buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class equip_weapon_buttons : MonoBehaviour {

    public GameObject equip_btn_obj;
    public GameObject equiped_btn_obj;
    private int weapon_no;
    /// <summary>
    /// Stays -1 until get_weapons_number reads it from the guns component on the same object.
    /// </summary>
    private int my_weapon_no = -1;

	void Start () 
    {
        activate_equip_btn();
	}
	
	void Update () {
	
	}
    void OnEnable()
    {
        activate_equip_btn();
    }
    public void activate_equip_btn()
    {
        get_weapons_number();
        if (weapon_no == my_weapon_no)
        {
            equiped_btn_obj.SetActive(true);
            equip_btn_obj.SetActive(false);
        }
        else
        {
            equip_btn_obj.SetActive(true);
            equiped_btn_obj.SetActive(false);
        }
    }
    public void btn_equip()
    {

        set_data_values();
        activate_equip_btn();
        Camera.main.SendMessage("Click");
    }
    public void set_data_values()
    {
        //gun_components
        weapon_selection weapon_selection_script = FindObjectOfType(typeof(weapon_selection)) as weapon_selection;
        // What gets stored is weapon_selection's current_weapon, not this component's number.
        weapon_selection_script.SendMessage("set_game_data_values");

    }
    public void get_weapons_number()
    {
        weapon_no = game_data.Instance.get_ist_weapon_no();
        // Requires a guns component on this same object.
        my_weapon_no = GetComponent<guns>().this_weapon_no;
    }
}
