/*
 * Keeps a slider and the saved sen_value pref in step. Each enable or start reloads the slider
 * from the pref, which defaults to 0.5 when unset, and each slider change saves a clamped value.
 */
using UnityEngine;

using UnityEngine.UI;


public class sensitivity_value : MonoBehaviour
{
    public Slider sen_slider;

    void OnEnable()
    {
        set_value();
    }
    void Start()
    {
        set_value();
    }

    public void on_slider_change()
    {
        float sensitivity = sen_slider.value;
        // Example: a slider at 0.05 saves 0.1, and set_value then moves the slider to 0.1.
        sensitivity = Mathf.Clamp(sensitivity, 0.1f, 1.0f);
        PlayerPrefs.SetFloat("sen_value", sensitivity);

        
        set_value();
    }
    public void set_value()
    {
        //set slider value
        float value;

        if (!PlayerPrefs.HasKey("sen_value"))
        {
            PlayerPrefs.SetFloat("sen_value", 0.5f);
            value = 0.5f;
        }
        else
        {
            value = PlayerPrefs.GetFloat("sen_value");
        }
        //show slider value
        sen_slider.value = value;
    }
}
