/*
 * Shows the upgrade panel for one weapon. On enable it shows the quad, puts the canvas in overlay
 * mode, makes the UI camera perspective and hides the sparks. It then shows the gun numbered
 * GameManager.weapon_upgrade_no and enables moveCamera. OnDisable reverses the quad, camera and
 * sparks, and back_pressed also returns the canvas to screen-space-camera mode and reopens the
 * selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapons_upgrade : MonoBehaviour {

    public GameObject quad;
    public Camera UI_camera;
    public GameObject sparks_particles;

    public GameObject back_btn;
    int current_weapon;

    public GameObject[] guns;

    public Canvas m_canvas;
    public GameObject weapons_selection_panel;

    public static bool is_weapon_selection = false;

    void OnEnable()
    {
        quad.SetActive (true);
        m_canvas.renderMode=RenderMode.ScreenSpaceOverlay;
        UI_camera.orthographic = false;

        sparks_particles.SetActive(false);
        activate_weapon(GameManager.weapon_upgrade_no);

    }

    void OnDisable()
    {
        quad.SetActive (false);
        UI_camera.orthographic =true;

        sparks_particles.SetActive(true);
            

    }
    // for selecting which weapon inventory you want to upgrade
    public void activate_weapon(int num)
    {
        // Each slot other than num is hidden, so exactly one gun is on when num is a valid index.
        for (int i = 0; i < guns.Length; i++)
        {
            if (i == num)
            {

                if (num < guns.Length)
                {
                    guns[num].SetActive(true);
                }
                else
                {
                    num = 1;
                    guns[num].SetActive(true);
                    Debug.Log("guns number is wrongly selected");
                }
            }
            else
            {
                guns[i].SetActive(false);
            }
        }
        current_weapon = num;
        // Enabled after the gun is active, so moveCamera.OnEnable can find an active object tagged
        // weapon.
        UI_camera.GetComponent<moveCamera>().enabled = true;
    }


    public void show_total_coins()
    {

        show_values[] scripts = FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values script in scripts)
        {
            script.show();
        }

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

    public void back_pressed()
    {
        // Guns are hidden first. Deactivating the panel then runs OnDisable, and the selection
        // panel's OnEnable reloads its guns and coins.
        disable_all();
        gameObject.SetActive(false);
        GameObject.Find("UI_Camera").GetComponent<moveCamera>().enabled = false;
        weapons_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        // The canvas mode is set last, after OnDisable has restored the camera.
        m_canvas.renderMode = RenderMode.ScreenSpaceCamera;
    }

}
