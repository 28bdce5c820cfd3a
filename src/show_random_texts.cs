using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Picks one of texts at random on start; texts must be non-empty and a Text component must be
/// present.
/// </summary>
public class show_random_texts : MonoBehaviour
{
    public string[] texts;
    Text my_text;
    int random_number;
    // Use this for initialization
    void Start()
    {
        if (this.gameObject.GetComponent<Text>() != null)
        {
            my_text = this.gameObject.GetComponent<Text>();
        }
       
        // Int Range excludes the upper bound, so the index is always valid.
        random_number = Random.Range(0, texts.Length);
        my_text.text = texts[random_number];
    }

    // Update is called once per frame
    void Update()
    {

    }

}
