/*
 * Runs the weapon selection screen. The guns array is indexed by weapon number with slot 0 unused,
 * and one gun shows at a time. The screen cycles guns, buys locked ones with coins and copies the
 * current weapon's saved upgrade levels into game_data. OnEnable refreshes the coin labels, hides
 * every gun, shows the saved weapon and writes game_data, in that order. upgrade_btn_pressed hands
 * the weapon number to weapons_upgrade through GameManager.weapon_upgrade_no.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class weapon_selection : MonoBehaviour {

    public GameObject tut_obj;
    public GameObject main_script_obj;
    public GameObject main_menu_panel;
    int total_weapons = 3;
    public GameObject[] guns;
    public GameObject not_enough_coinobj;
    public GameObject weapons_upgrade_panel;
    int current_weapon;
    public static bool is_weapon_selection = false;

    void Awake()
    {
        // Slot 0 is unused, so 4 slots give weapons 1–3.
        total_weapons = guns.Length-1;
    }
    void OnEnable()
    {
        show_total_coins();
        disable_all();
        activate_weapon();
        set_game_data_values();
    }

    // setting enabled weapon to true
    public void activate_weapon()
    {
        int gun_num = game_data.Instance.get_ist_weapon_no();
        // The loop runs up to the saved weapon number, so a number of guns.Length or more is
        // reached and drops back to 1.
        for (int i = 1; i <= gun_num; i++)
        {
            if (i == gun_num)
            {

                if (gun_num < guns.Length)
                {
                }
                else
                {
                    gun_num = 1;
                    Debug.Log("guns number is wrongly selected");
                }
            }
            else
            {

            }
        }
        // Holds the saved number, or 1 when the saved number was out of range.
        current_weapon = gun_num;
        guns[current_weapon].SetActive(true);
        Debug.Log(current_weapon);
    }
    // active false - all weapons
    public void disable_all()
    {

        // Slot 0 is left alone.
        for (int i = 1; i < guns.Length; i++)
        {
            if (guns[i] != null)
            {
                guns[i].SetActive(false);
            }
        }
    }
    
    public void next_weapon_btn(int weapon_no)
    {
        guns[current_weapon].SetActive(false);
        current_weapon = weapon_no;
        guns[current_weapon].SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void next_weapon_btn_click()
    {

        guns[current_weapon].SetActive(false);
        // Wraps around: with 3 weapons, 3 goes to 1.
        current_weapon++;
        if (current_weapon > total_weapons)
        {
            current_weapon = 1;
        }
        guns[current_weapon].SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void prev_weapon_btn_click()
    {
        guns[current_weapon].SetActive(false);
        current_weapon--;
        // Wraps the other way: 1 goes to total_weapons.
        if (current_weapon <= 0)
        {
            current_weapon = total_weapons;
        }
        guns[current_weapon].SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void show_total_coins()
    {

        // FindObjectsOfType returns only active objects, so hidden labels are not refreshed.
        show_values[] scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach(show_values script in scripts)
        {
            script.show();
        }

    }

    public void buy_weapon(Text coins_req)
    {
        int coins_total= PlayerPrefs.GetInt("total_coins",0);
        // The price is parsed from the label text passed in by the button.
        int price=int.Parse(coins_req.text);
        if (coins_total >= price)
        {
            // Unlocks and equips the current gun. activate_weapon then reads back that same
            // number, so the bought gun stays shown. The coins are deducted afterwards.
            PlayerPrefs.SetInt("weapons_unlocked_" + current_weapon.ToString(), 1);
            game_data.Instance.set_ist_weapon_no(current_weapon);
            disable_all();
            activate_weapon();
            coins_total -= price;
            PlayerPrefs.SetInt("total_coins", coins_total);
            show_total_coins();
        }
        else
        {
            if(not_enough_coinobj!=null)
                not_enough_coinobj.SetActive(true);
        }
            // The click is sent whether or not the purchase went through.
            Camera.main.SendMessage("Click");
        
    }
    public void set_game_data_values()
    {
        //gun_components
        game_data.Instance.set_ist_weapon_no(current_weapon);
        // These keys match clip_size_controller's and inventory's formats; a missing key reads as
        // 0.
        game_data.Instance.ist_clip_size=PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_clipsize");
        game_data.Instance.ist_damage= PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_damage");
        game_data.Instance.zoom=PlayerPrefs.GetInt("weapon_" + current_weapon.ToString() + "_zoom");

    }
    public void next_pressed()
    {
        set_game_data_values();
        Camera.main.SendMessage("Click");
    }
    public void back_pressed()
    {
        if(GameObject.FindGameObjectWithTag("custom_banner")!=null)
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner", SendMessageOptions.DontRequireReceiver);
        // The tutorial message goes out only while the tutorial runs and its saved value is 1.
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            main_script_obj.SendMessage("back_of_weapon_selection_tut");
        }
        gameObject.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void rate_us_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("Click");
    }

    public void upgrade_btn_pressed(int weapon_num)
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if(tutorial_main_menu.is_tut_main_menu_running){
            tut_obj.SendMessage("upgrade_kthm");
        }
        // A static handoff read by weapons_upgrade.OnEnable, so it is set before the panel is
        // activated.
        GameManager.weapon_upgrade_no = weapon_num;
        weapons_upgrade_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    
    }
    public void on_the_weapon()
    {
        foreach (GameObject gun in guns)
        {
            // Compared by reference, so only the current gun stays on; slot 0 is turned off as
            // well.
            gun.SetActive(gun == guns[current_weapon]);

        }
    }
    public void off_the_weapon()
    {
        foreach (GameObject gun in guns)
        {
            gun.SetActive(false);

        }
    }
}
