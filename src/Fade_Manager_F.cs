using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Fades its Image: fading in takes the alpha to 1, fading out to 0, over the given seconds.
/// </summary>
public class Fade_Manager_F : MonoBehaviour
{
    public void Fade(bool fade_in, float seconds)
    {
        StopAllCoroutines();
        StartCoroutine(fade_to(GetComponent<Image>(), fade_in ? 1f : 0f, seconds));
    }

    IEnumerator fade_to(Image fade_image, float alpha, float seconds)
    {
        float start_alpha = fade_image.color.a;
        float elapsed = 0f;
        while (elapsed < seconds)
        {
            elapsed += Time.deltaTime;
            Color c = fade_image.color;
            c.a = Mathf.Lerp(start_alpha, alpha, elapsed / seconds);
            fade_image.color = c;
            yield return null;
        }
    }
}
