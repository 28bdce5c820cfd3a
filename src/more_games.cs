using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Rotates through the panels: each enable shows the next one, wrapping to the first.
/// </summary>
public class more_games : MonoBehaviour {

    public GameObject[] games_panels;
    /// <summary>
    /// Static, so the rotation carries over between instances and scene loads.
    /// </summary>
    static int counter = 0;
	// Use this for initialization
	void Start () {
        // OnEnable has already shown a panel and moved the counter on; stepping back keeps that
        // panel, so the first enable advances the rotation by one like every later one.
        counter--;
        if (counter >= games_panels.Length)
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;

    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable() {
        if (counter >= games_panels.Length)
        {
            counter = 0;
        }
        disbable_all_games_panels();
        games_panels[counter].SetActive(true);
        counter++;
    }
    public void disbable_all_games_panels() {
        for (int i = 0; i < games_panels.Length; i++) {
            games_panels[i].SetActive(false);
        }
    }

    

   
}
