/*
 * Toggles the three upgrade category buttons, which sit at indices 1–3; index 0 is never touched.
 * active_on focuses one category: it moves the UI camera there, keeps that button and its price,
 * and hides the rest and disables their parent Button. all_active_btns restores all three buttons
 * and hides every upgrade button and price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class buttons_on_off : MonoBehaviour {

    public GameObject[] buttons;
    public GameObject[] upgrade_buttons;
    public GameObject[] upgrade_price;
    void Start()
    {
        // Every array needs at least 4 elements, since indices 1 to 3 are used.
        for (int i = 1; i < 4; i++)
        {
            upgrade_buttons[i].SetActive(false);
            upgrade_price[i].SetActive(false);
        }
    }

    public void active_on(int num)
    {
        // moveCamera.new_target_is also tells the matching inventory category to animate, or
        // closes the open one when num is not 1–3.
        GameObject.Find("UI_Camera").GetComponent<moveCamera>().new_target_is(num);
        for (int i = 1; i < 4; i++)
        {
            if (i == num)
            {
                buttons[i].SetActive(true);
                upgrade_price[i].SetActive(true);
            }
            else
            {
                buttons[i].SetActive(false);
                buttons[i].GetComponentInParent<Button>().enabled = false;
                upgrade_buttons[i].SetActive(false);
                upgrade_price[i].SetActive(false);
            }
        }
    }

    public void all_active_btns()
    {
        for (int i = 1; i < 4; i++)
        {
            buttons[i].SetActive(true);
            buttons[i].GetComponentInParent<Button>().enabled = true;
            upgrade_buttons[i].SetActive(false);
            upgrade_price[i].SetActive(false);
        }
    }
	
}
