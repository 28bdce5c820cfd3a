/*
 * Handles one upgrade category of a weapon on the upgrade screen. It reads the saved level from
 * "weapon_<n>_<inventory_name>" and shows it as a fill bar, blips and a price, and buys the next
 * level with coins. It also drives Animator bools on the blips as the camera opens or leaves the
 * category. moveCamera calls zoom_pressed, stab_pressed or clip_pressed when focusing and
 * back_from_all when returning. The static flags record which category is open, for every instance
 * to see. upgrade_pressed parses the price label that fill_bar wrote, so fill_bar must run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class inventory : MonoBehaviour {


    public string inventory_name;
    public int weapon_number = 1;
    public Text upgrade_price_text;
    public GameObject upgrade_btn;
    public GameObject not_enough_coinobj;
    public GameObject[] blips;
    public int[] upgrade_prices;
    private bool upgrade;
    public Image bar_image;

    public int initial_value = 1;
    public int final_value = 3;
    private string weapon_name;

    /// <summary>
    /// The level the next purchase writes, set by fill_bar.
    /// </summary>
    private int next_invent_no;
    /// <summary>
    /// The saved level at the last activate_blips, used as the index of the blip being animated.
    /// </summary>
    private int current_item;
    public bool is_upgraded;

    /// <summary>
    /// Static so that moveCamera can tell which category to close.
    /// </summary>
    public static bool is_stab;
    public static bool is_clip;
    public static bool is_zoom = false;

    void Awake()
    {
        // The key format matches the one weapon_selection.set_game_data_values reads, so
        // inventory_name must be "damage" or "zoom" for a level to reach game_data.
        weapon_name = "weapon_" + weapon_number + "_" + inventory_name;
    }

    void OnEnable()
    {
        // Cleared on each enable; fill_bar sets it again when the level is already at final_value.
        is_upgraded = false;
        fill_bar();
        activate_blips();
    }


   

    public void fill_bar()
    {
        // A missing key reads as 0. Unlike bar_fill, this class does not seed the key.
        int invent_no = PlayerPrefs.GetInt(weapon_name);
        bar_image.fillAmount = invent_no * 0.2f;
        if (invent_no < final_value)
        {
            if (!upgrade)
            {
            }

            // With level 1 and final_value 3, the bar is 0.2, the label shows upgrade_prices[2]
            // and next_invent_no becomes 2. At level 3 the label shows UPGRADED and next_invent_no
            // stays 3.
            invent_no++;
          
            upgrade_price_text.text = upgrade_prices[invent_no].ToString();
        }
        else
        {
            is_upgraded = true;
            upgrade_btn.SetActive(false);
            upgrade_price_text.text = "UPGRADED";
        }
        next_invent_no = invent_no;
    }

    public void activate_blips()
    {
      
        int level = PlayerPrefs.GetInt(weapon_name);
        current_item = PlayerPrefs.GetInt(weapon_name);
        if (blips != null)
        {
            // Blip 0 is skipped. The blip at the current level is shown and those above it are
            // hidden.
            for (int i = 1; i < blips.Length; i++)
            {
                if (i <= level)
                {
                    if (i == level)
                    {
                        blips[i].SetActive(true);
                    }
                    else
                    {
                        // Levels below the current one switch off blip level - i, not blip i, so for
                        // level 3 the loop hides blips 2 and 1.
                        blips[level - i].SetActive(false);
                    }
                }
                else
                {

                    blips[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The flag is always set. The animation runs only when a blip exists past current_item: the
    /// current blip moves up and the next one is shown moving down.
    /// </summary>
    public void zoom_pressed()
    {
        is_zoom = true;
        
        if (current_item < blips.Length-1)
        {
            upgrade_btn.SetActive(true);
            blips[current_item].GetComponent<Animator>().SetBool("scope_down",false);
            blips[current_item].GetComponent<Animator>().SetBool("scope_up", true);
            blips[current_item+1].SetActive(true);
            blips[current_item+1].GetComponent<Animator>().SetBool("scope_down", true);
            blips[current_item+1].GetComponent<Animator>().SetBool("scope_up", false);

        }


    }
    public void stab_pressed()
    {
        is_stab = true;
       
        // Same as zoom_pressed, with the silencer Animator bools.
        if (current_item < blips.Length-1)
        {
            upgrade_btn.SetActive(true);
            blips[current_item].GetComponent<Animator>().SetBool("silencer_backward", false);
            blips[current_item].GetComponent<Animator>().SetBool("silencer_forward", true);
            blips[current_item+1].SetActive(true);
            blips[current_item+1].GetComponent<Animator>().SetBool("silencer_backward", true);
            blips[current_item+1].GetComponent<Animator>().SetBool("silencer_forward", false);

        }
    }
     public void clip_pressed()
    {
        is_clip = true;
        // Same as zoom_pressed, with the clip bools in the opposite sense.
        if (current_item < blips.Length - 1)
        {
            upgrade_btn.SetActive(true);
            blips[current_item].GetComponent<Animator>().SetBool("clip_down", true);
            blips[current_item].GetComponent<Animator>().SetBool("clip_up", false);
            blips[current_item + 1].SetActive(true);
            blips[current_item + 1].GetComponent<Animator>().SetBool("clip_down", false);
            blips[current_item + 1].GetComponent<Animator>().SetBool("clip_up", true);

        }
    }
    public void back_from_all()
    {
        // After a purchase in this visit, activate_blips has moved current_item on by one, so the
        // previous blip is the one whose bool is cleared.
        if (upgrade)
        {
            if (is_zoom)
            {
                blips[current_item - 1].GetComponent<Animator>().SetBool("scope_down", false);

            }
            else if (is_stab)
            {
                blips[current_item - 1].GetComponent<Animator>().SetBool("silencer_backward", false);
            }
            else if (is_clip)
            {
                blips[current_item - 1].GetComponent<Animator>().SetBool("clip_down", false);
            }

            upgrade = false;
            
        }
        else if (is_upgraded)
        {
            if (is_zoom)
            {
                blips[current_item].GetComponent<Animator>().SetBool("scope_up", false);
                blips[current_item].GetComponent<Animator>().SetBool("scope_down", true);
            }
            else if (is_stab)
            {
                blips[current_item].GetComponent<Animator>().SetBool("silencer_forward", false);
                blips[current_item].GetComponent<Animator>().SetBool("silencer_backward", true);
            }
            else if (is_clip)
            {
                blips[current_item].GetComponent<Animator>().SetBool("clip_up", false);
                blips[current_item].GetComponent<Animator>().SetBool("clip_down", true);

            }

        }
        else
        {

            // Otherwise both the current and the next blip play back to their closed states.
            if (is_zoom)
            {
                blips[current_item].GetComponent<Animator>().SetBool("scope_down", true);
                blips[current_item].GetComponent<Animator>().SetBool("scope_up", false);
                blips[current_item + 1].GetComponent<Animator>().SetBool("scope_down", false);
                blips[current_item + 1].GetComponent<Animator>().SetBool("scope_up", true);

                is_zoom = false;
            }
            else if(is_stab)
            {
                blips[current_item].GetComponent<Animator>().SetBool("silencer_backward", true);
                blips[current_item].GetComponent<Animator>().SetBool("silencer_forward", false);
                blips[current_item + 1].GetComponent<Animator>().SetBool("silencer_backward", false);
                blips[current_item + 1].GetComponent<Animator>().SetBool("silencer_forward", true);

                is_stab = false;

            }
            else if (is_clip)
            {
                blips[current_item].GetComponent<Animator>().SetBool("clip_down", false);
                blips[current_item].GetComponent<Animator>().SetBool("clip_up", true);
                blips[current_item + 1].GetComponent<Animator>().SetBool("clip_down", true);
                blips[current_item + 1].GetComponent<Animator>().SetBool("clip_up", false);

                is_clip = false;

            }
        }
        // The category is closed, so none of the flags stays set for the next one opened.
        is_zoom = is_stab = is_clip = false;

    }
    /// <summary>
    /// upgrade is set only when the purchase goes through, so back_from_all treats a refused one
    /// as a plain close.
    /// </summary>
    public void upgrade_pressed()
    {
        // Counts as 0 coins when the key is missing.
        int coins_total = PlayerPrefs.GetInt("total_coins", 0);
        // Hidden before the coin check, so a refused purchase also hides the button.
        upgrade_btn.SetActive(false);
        // The price comes from the label that fill_bar wrote.
        int price = int.Parse(upgrade_price_text.text);
        if (coins_total >= price)
        {
            upgrade = true;
            // The new level is saved before activate_blips and fill_bar, so both read it. From
            // level 1, the price of level 2 is deducted, and the label moves on to
            // upgrade_prices[3], or to UPGRADED when final_value is 2.
            PlayerPrefs.SetInt(weapon_name, next_invent_no);
            activate_blips();
            fill_bar();
            coins_total -= price;
            PlayerPrefs.SetInt("total_coins", coins_total);
            GameObject root_obj = transform.root.gameObject;
            // Calls show_total_coins on every component under the root; DontRequireReceiver keeps
            // a hierarchy with no receiver from raising an error.
            root_obj.BroadcastMessage("show_total_coins", SendMessageOptions.DontRequireReceiver);

        }
        else
        { 
            if(not_enough_coinobj!=null)
                not_enough_coinobj.SetActive(true);
        }

    }

}
