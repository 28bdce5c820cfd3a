using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Picks image_2 when the pref is "yes", otherwise image_1.
/// </summary>
public class sprite_switch : MonoBehaviour
{
    public Sprite image_1;      // Place the initial sprite in this spot.
    public Sprite image_2;      // Place the 2nd sprite in this spot. This is the one that will change.
    Image image_com;

    SpriteRenderer spriteRenderer;
    // Use this for initialization
    void Start()
    {
        image_com = this.gameObject.GetComponent<Image>();
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
        // Runs after the music check and overrides it, so on start the sprite reflects Sound only.
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }

    }

    /// <summary>
    /// Call after the "Music" pref changes.
    /// </summary>
    public void sprite_swap()
    {
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
    }
    /// <summary>
    /// Call after the "Sound" pref changes.
    /// </summary>
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
    }


}
