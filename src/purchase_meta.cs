/*
 * At Start, writes price onto text_label when a label is assigned; number_of_items is only stored.
 */
using UnityEngine;

using UnityEngine.UI;

public class purchase_meta : MonoBehaviour
{
    public Text text_label;

    public int number_of_items;

    public int price;
    void Start()
    {
        if (text_label != null)
        {
            text_label.text = price.ToString();
          
        }
    }
    
}
