/*
 * Draws three immediate-mode buttons while weapon_selection.is_weapon_selection is false. One
 * opens the weapon menu and the other two load a scene by name. GUI.Button returns true only on
 * the click event, and the scenes must be in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class test_weapon_selection : MonoBehaviour {

    public GameObject weapon_sel_menu;
   

	void Start () {
	}
	
    void OnGUI()
    {
        if(weapon_selection.is_weapon_selection)
            return;
            if (GUI.Button(new Rect(0, 0, 100, 100), "select_weapon_selection"))
            {
                weapon_sel_menu.SetActive(true);
            }
        
            if (GUI.Button(new Rect(0, 150, 100, 100), "load_prev scene"))
            {
                SceneManager.LoadScene("weapon_selection");
            }

            if (GUI.Button(new Rect(0,250, 100, 100), "next scene"))
            {
                SceneManager.LoadScene("test_weapon_selection");
            }
    
    }
}
