using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Loading screen that animates dots and shows progress while a scene loads asynchronously.
/// </summary>
public class loading_text : MonoBehaviour
{
	//Text after next if this is main game...
	public Text loading_string;
	//Store all the object to be on scene load..
	public GameObject[] objs;

	public Text percentage_loaded;
	//To display loading progress bar...
	public Image loading_bar;

	private int changer = 0;
	private int looper = 0 ;

	private bool loaded = false;
	private bool next_pressed = false;
	private int counter = 0;//Calculate time...

	// Use this for initialization
	void Start ()
	{

	}

	void OnEnable ()
	{
		loaded = false;
		if (objs.Length > 0) {
			foreach (GameObject g in objs) {
				if (g != null) {
					g.SetActive (false);
				}

			}
		}

	}
	// Update is called once per frame
	void Update ()
	{
		//Showing loading text.....
		looper++;
		if (looper >= 8) {
			looper = 0;
			changer++;
			//Utilized Function...
			//Check whether loaded or not and make changes accordingly...
			assign_string ();
		}

	}

	//Load game scene...
	public void start_loading (string scene_name)
	{
		StartCoroutine (AsynchronousLoad (scene_name));
	}

	//Load game scene...
	public void start_loading_loaded ()
	{
		string scene_name = SceneManager.GetActiveScene ().name;
		StartCoroutine (AsynchronousLoad (scene_name));
	}

	IEnumerator AsynchronousLoad (string scene)
	{
		yield return null;
		// With activation held back, progress stops at 0.9 until allowSceneActivation is set.
		// Because of that, the isDone check only ends the loop once activation has been allowed.
		AsyncOperation ao = SceneManager.LoadSceneAsync (scene);
		ao.allowSceneActivation = false;

		while (!ao.isDone && !loaded) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01 (ao.progress / 0.9f);
			loading_bar.fillAmount = progress;
			//Calculate percentage...
			int percentage = (int)(progress * 100);
			if (ao.progress == 0.9f) {
				// After reaching 0.9, the bar holds at 99% for about 15 frames before the new
				// scene is allowed to activate.
				if (counter >= 15) {
					loaded = true; 
					percentage_loaded.text = "Done";
					loading_bar.fillAmount = 1;
					ao.allowSceneActivation = true;
				} else {
					loading_bar.fillAmount = 0.98f;
					counter++;
					percentage_loaded.text = "99%";
				}
			} else {
				percentage_loaded.text = percentage.ToString () + "%";
			}


			yield return null;

		}

	}

	//Call on next pressed...
	public void onlick_next_pressed ()
	{
		if (loaded) {
			next_pressed = true;
		}
	}



	//Utility Function...
	public void assign_string ()
	{
		if (!loaded) {
			// The dot pattern goes 3, 1, 2 and then repeats, advancing every 8 frames.
			if (changer % 3 == 0) {
				loading_string.text = "LOADING ...";
			} else if (changer % 3 == 1) {
				loading_string.text = "LOADING .";
			} else {
				loading_string.text = "LOADING ..";
			}

		} else {
		}
	}
}
