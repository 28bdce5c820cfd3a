/*
 * Toggles a static night-vision flag and applies it to all enemy_soldier objects and the camera.
 * Turning on enables the emission keyword on enemies and enables the night-vision filter. Turning
 * off disables both and also the ThermalVision component.
 */
using UnityEngine;

public class night_vision_effect_on_off : MonoBehaviour
{
    public GameObject cam_obj;
    public static bool night_vision_effect = false;
    void Start()
    {

    }
    void Update()
    {
        
    }
    public void night_vision_on_off()
    {
        // Flips the shared flag first, so the branch below applies the new state.
        night_vision_effect = !night_vision_effect;

        if (night_vision_effect == true)
        {
            on();
        }
        else
        {
            off();
        }
    }

    public void on()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");
        foreach (GameObject obj_enemy in enemies)
        {
            // GetComponentInChildren returns the first match, so only one emission component per
            // enemy is switched.
            off_on_emission all_emissions = obj_enemy.GetComponentInChildren<off_on_emission>();
            all_emissions.SendMessage("on");
      
        }
		cam_obj.GetComponent<CameraFilterPack_Oculus_NightVision3>().enabled = true;
    }
    public void off()
    {

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");
        foreach (GameObject obj_enemy in enemies)
        {
            off_on_emission all_emissions = obj_enemy.GetComponentInChildren<off_on_emission>();
            all_emissions.SendMessage("off");
            
          
        }
        cam_obj.GetComponent<CameraFilterPack_Oculus_NightVision3>().enabled = false;
        cam_obj.GetComponent<ThermalVision>().enabled = false;
    }
    /// <summary>
    /// Clears the flag without changing any visuals, so the next night_vision_on_off call turns the
    /// effect on.
    /// </summary>
    public void makeit_off()
    {
        night_vision_effect = false;
    }
}
