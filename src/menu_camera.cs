using UnityEngine;

/// <summary>
/// On the main menu's camera: the click sound of the buttons, and the coin labels' refresh.
/// </summary>
public class menu_camera : MonoBehaviour
{
    public void Click()
    {
        GetComponent<AudioSource>().Play();
    }

    public void coins_increased()
    {
        show_values[] scripts = GameObject.FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values item in scripts)
        {
            item.show();
        }
    }
}
