/*
 * Each time it is enabled, this shows the first two missions as locked or unlocked from saved
 * progress. levels_unlocked divided by levels_in_mission gives the highest open mission index.
 * Example: 14 unlocked levels gives 1, so missions 0 and 1 show unlocked.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {
    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;

    int levels_unlocked = 1;

 
    void OnEnable()
    {
        
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

        int check = levels_unlocked / levels_in_mission;
        for (int i = 0; i < 2; i++)
        {
            if (i <= check)
            {
                mission_unlocked[i].SetActive(true);
                mission_locked[i].SetActive(false);
            }
            else
            {
                mission_locked[i].SetActive(true);
            }
        }
        Camera.main.SendMessage("Click");
    }
    public static int levels_in_mission = 10;
}
