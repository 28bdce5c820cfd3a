/*
 * Runs the coin-pack store panel. Awake and Start both fill the pack text fields from coins_count
 * and buy_prices by index, then send get_values_of_coins to the ads object. Each buy method
 * registers this object with get_callback_gameobject and then requests its numbered pack.
 * ok_pressed closes the panel and restores the main menu state and whatever panel was stored with
 * set_prev_panel.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.EventSystems;

public class nec_selection : MonoBehaviour
{

    public GameObject Weapon_Selection;
    /// <summary>
    /// open_store_panel_no hides every entry and shows only panels_[i], so i must be a valid index.
    /// </summary>
    public GameObject[] panels_;
    public GameObject main_menu_script;

    /// <summary>
    /// coins_count and buy_prices are read with the same index as the pack text fields, so each
    /// must be at least as long as its text array.
    /// </summary>
    public int[] coins_count;

    public string[] buy_prices;


    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;
    

    public static int pack_one_coins;
    /// <summary>
    /// Set through set_prev_panel; ok_pressed reactivates it when this panel closes.
    /// </summary>
    GameObject prev_panel;

    GameObject ads_obj;

    /// <summary>
    /// Awake has already filled the texts. Calling assign_values again here repeats the ads_obj
    /// query after every scene object's Awake has run.
    /// </summary>
    void Start() {
       
        assign_values();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
    }
    void Awake()
    {

        assign_values();

    }

    public void open_store_panel_no(int i) {
     
        for (int j = 0; j < panels_.Length; j++) {
            panels_[j].SetActive(false);
        }
        panels_[i].SetActive(true);

    }


    /// <summary>
    /// Order: close a tagged custom banner, let the main menu advance the tutorial at step 1, send
    /// on_the_weapon to an active weapon selection, restore the previous panel, and deactivate this
    /// object last.
    /// </summary>
    public void ok_pressed()
    {
        if (GameObject.FindGameObjectWithTag("custom_banner") != null)
        {
            GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner", SendMessageOptions.DontRequireReceiver);
        }
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            main_menu_script.SendMessage("nec_back_tutorial");
        }

        if (Weapon_Selection != null && Weapon_Selection.activeInHierarchy)
        {
            Weapon_Selection.SendMessage("on_the_weapon");
        }
        if (prev_panel != null)
        {
            prev_panel.SetActive(true);
        }
        this.gameObject.SetActive(false);
    }

    void show_val()
    {
        show_values[] scripts = GameObject.FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values item in scripts)
        {
            item.show();
        }
    }

    public void set_prev_panel(GameObject setter_obj)
    {
        prev_panel = setter_obj;
    }

    /// <summary>
    /// Each buy method logs, looks up ads_obj again if needed, and sends this object with
    /// get_callback_gameobject before the matching buy_cash_pack message; with no ads object
    /// nothing is requested.
    /// </summary>
    public void buy_coins_pack_one()
    {
        UnityEngine.Debug.Log("pack one");
        if (ads_obj==null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }
    }
    public void buy_coins_pack_two()
    {
        UnityEngine.Debug.Log("pack two");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);

            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }
    public void buy_coins_pack_three()
    {
        UnityEngine.Debug.Log("pack three");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);

            ads_obj.SendMessage("buy_cash_pack_3");
        }

    }
    public void buy_coins_pack_fourth()
    {
        UnityEngine.Debug.Log("pack fourth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            
            ads_obj.SendMessage("buy_cash_pack_4");
        }

    }
    public void buy_coins_pack_fifth()
    {

        UnityEngine.Debug.Log("pack fifth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", this.gameObject);
            
            ads_obj.SendMessage("buy_cash_pack_5");
        }

    }

    /// <summary>
    /// Example: a coins_count[0] of 500 shows "500" in the first coins field, and prices are shown
    /// as stored. Afterward get_values_of_coins is sent when an ads object exists.
    /// </summary>
    public void assign_values()
    {
        for (int i = 0; i < pack_coins_text_fields.Length; i++) {
            pack_coins_text_fields[i].text = coins_count[i] + "";
        }
        for (int i = 0; i < pack_price_text_fields.Length; i++)
        {
            pack_price_text_fields[i].text =  buy_prices[i] +"";
        }
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_values_of_coins");
        }

    }



    /// <summary>
    /// Uses the same lookup as the buy methods, then sends buy_remove_ads.
    /// </summary>
    public void remove_adds()
    {
        UnityEngine.Debug.Log("remove ads");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }

    }
}
