/*
 * Shows the saved clip-size level of one weapon as a row of blips, together with the price of the
 * next upgrade. Awake seeds the key "weapon_<n>_clipsize" with initial_value when it is missing,
 * and each enable redraws from it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class clip_size_controller : MonoBehaviour 
{

    public Text upgrade_price_text;
    public GameObject upgrade_btn;
    public GameObject[] blips;
    public int[] upgrade_prices;
    public int weapon_number = 1;

    public int initial_value = 1;
    public int final_value = 3;
    private string weapon_string;

    void Awake()
    {
        weapon_string = weapon_number.ToString();
        set_player_prefs();
    }
    void Start()
    {

    }

    void OnEnable()
    {
        activate_blips();
    }
    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("weapon_"+weapon_string + "_clipsize"))
        {
           
            PlayerPrefs.SetInt("weapon_" + weapon_string + "_clipsize", initial_value);
  
        }
    }

    public void activate_blips()
    {
        int level = PlayerPrefs.GetInt("weapon_" + weapon_string + "_clipsize");
        // Blip 0 is never changed. With level 2 and 4 blips, blips 1 and 2 turn on and blip 3
        // turns off.
        for (int i = 1; i < blips.Length; i++)
        {
            if (i <= level)
            {
                blips[i].SetActive(true);
            }
            else
            {
                blips[i].SetActive(false);
            }
        }
        if (level < final_value)
        {
            upgrade_btn.SetActive(true);
            // The price is looked up by the level being bought, so level 1 shows
            // upgrade_prices[2]. The array needs more than final_value entries.
            level++;
            upgrade_price_text.text = upgrade_prices[level].ToString();
        }
        else
        {
            upgrade_btn.SetActive(false);
            upgrade_price_text.text = string.Empty;
        }
    }


    
}
