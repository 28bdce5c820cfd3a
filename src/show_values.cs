/*
 * Shows one saved count on a Text. On Awake, Start, each enable and each outside call to show, it
 * rereads the rocket, coin, air strike and medic counts from PlayerPrefs and writes the one chosen
 * by type. The stars type sums digits from three saved star strings instead.
 */
using UnityEngine;

using UnityEngine.UI;


public class show_values : MonoBehaviour
{
    public value_type type;
    int coins_count, medic, airstrike, rocket;
    public Text text;

    int total_str;
    public enum value_type
    {
        coins, stars, medic, airstrike, rocket
    }
    void Awake()
    {
        show();
    }

    // Use this for initialization
    void Start()
    {
        show();
    }


    void OnEnable()
    {
        show();

    }
    public void show()
    {
        // Missing keys read as 0, so an unset count shows "0".
        rocket = PlayerPrefs.GetInt("rocket_count");
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");


        if (type == value_type.coins)
        {
            text.text = coins_count + "";
        }
        else if (type == value_type.airstrike)
        {
            text.text = airstrike + "";
        }
        else if (type == value_type.medic)
        {
            text.text = medic + "";
        }
        else if (type == value_type.stars)
        {
            cal_stars();
            text.text = total_str + "";
        }
        else if (type == value_type.rocket)
        {

            text.text = rocket + "";
        }


        else
        {
            UnityEngine.Debug.Log("select your type");
        }

    }


    /// <summary>
    /// Reads characters 1 through 30 of stars_value1, stars_value2 and stars_value3, so each string
    /// needs at least 31 characters, and character 0 is not counted. Example: a string whose
    /// characters 1 to 30 are all 3 adds 90, so three of them make 270.
    /// </summary>
    public void cal_stars()
    {
        int total = 30;

        int total_stars = 0;

        string str = PlayerPrefs.GetString("stars_value1");
        for (int i = 1; i <= total; i++)
        {
            int digit = (int)char.GetNumericValue(str[i]);
            total_stars = total_stars + digit;
        }
        str = PlayerPrefs.GetString("stars_value2");
        for (int i = 1; i <= total; i++)
        {
            int digit = (int)char.GetNumericValue(str[i]);
            total_stars = total_stars + digit;
        }

        str = PlayerPrefs.GetString("stars_value3");
        for (int i = 1; i <= total; i++)
        {
            int digit = (int)char.GetNumericValue(str[i]);
            total_stars = total_stars + digit;
        }

        total_str = total_stars;
    }
}
