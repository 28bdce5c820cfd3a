using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Picks image_2 when the saved state is on (1), otherwise image_1.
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
        if (PlayerPrefs.GetFloat("music_value") == 1)
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
        // Runs after the music check and overrides it, so on start the sprite reflects Sound only.
        if (PlayerPrefs.GetFloat("sound_value") == 1)
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }

    }

    /// <summary>
    /// Call after the "music_value" pref changes.
    /// </summary>
    public void sprite_swap()
    {
        if (PlayerPrefs.GetFloat("music_value") == 1)
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
    }
    /// <summary>
    /// Call after the "sound_value" pref changes.
    /// </summary>
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetFloat("sound_value") == 1)
        {
            image_com.sprite = image_2;
        }
        else
        {

            image_com.sprite = image_1;
        }
    }


}
