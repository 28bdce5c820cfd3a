/*
 * Shows a saved per-weapon inventory level as a fill bar. Awake builds the PlayerPrefs key from
 * the weapon number and inventory name and seeds it with initial_value when missing. Each enable
 * then reads the key and sets the fill.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class bar_fill : MonoBehaviour {

	
    public string inventory_name;
	
    public int weapon_number = 1;
    public Image bar_image;

    public int initial_value= 1;
    public int final_value = 3;
    private string weapon_name;


    void Awake()
    {
        weapon_name = "weapon_" + weapon_number + "_" + inventory_name;
        set_player_prefs();

    }
	void Start () {
	}
    void OnEnable()
    {

        fill_bar();
    }
    public void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey(weapon_name))
        {
            PlayerPrefs.SetInt(weapon_name, initial_value);
        }
    }

    public void fill_bar()
    {
        int invent_no = PlayerPrefs.GetInt(weapon_name);
        // Each level fills 0.2 of the bar, so level 3 gives 0.6 and level 5 fills it.
        bar_image.fillAmount = invent_no * 0.2f;
        if (invent_no < final_value  )
        {
           

            invent_no++;
        }
    }

}
