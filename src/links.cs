using UnityEngine;

/// <summary>
/// The addresses the rate, share, more games, privacy and Facebook buttons open. Placeholders.
/// </summary>
public class links : MonoBehaviour
{
    public static string rate_us_link = "https://example.com/rate";
    public static string fb_link = "https://example.com/facebook";
    public static string more_games_link = "https://example.com/more_games";
    public static string more_games_link1 = "https://example.com/more_games_1";
    public static string privacy_link = "https://example.com/privacy";
}
