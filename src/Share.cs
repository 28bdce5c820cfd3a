using UnityEngine;

public class Share : MonoBehaviour
{
    /// <summary>
    /// Hands the game's store address to the platform; there is no share sheet here.
    /// </summary>
    public void share_game()
    {
        Application.OpenURL(links.rate_us_link);
    }
}
