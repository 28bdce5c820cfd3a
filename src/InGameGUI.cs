using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;


/// <summary>
/// Drives the in-game HUD, the pause, success and failure panels, coin rewards, level unlocks and
/// the rate, share and store prompts. Mode is 0 in game, 1 paused and 2 after the game has ended.
/// </summary>
public class InGameGUI : MonoBehaviour
{
	public Text enemies_killed_level_failed;
	public GameObject next_btn_panel;
	public GameObject player_obj;
	public GameObject night_vision_obj;
	public GameObject time_obj;
	public GameObject in_game_panel;
	public GameObject fps_camera;
	/// <summary>
	/// Static, so the count carries across scene reloads for as long as the app runs.
	/// </summary>
	public static int ads_counter = 0;
	//Other properties....
	private bool is_game_ended = false;
	// Store whether user win or loose the game...
	private bool game_status = false;
	// Store the soldier killed by player...
	private int soldier_killed = 0;
	private int infantry_units_killed = 0;
	private int heli_destroyed = 0;
	private int total_coins = 0;

	private int player_health = 0;
	private int level_no = 2;
	private int failure_rand;
	/// <summary>
	/// The hint lines shown on failure. failure_rand is meant to pick one of these four, so any
	/// index has to stay in the range 0 to 3.
	/// </summary>
	string[] failure_string = { "Losing health too soon?\nGet a med kit and last longer!","Out of major firepower?\nVisit the armory to get blasting\n at it again!","Protect yourself from bullets\n with this Kevlar coated armor","Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance" }; 

	// Store all the items before game start...
	private int total_air_strikes = 0;
	private int total_shields = 0;
	private int total_medic_packs = 0;
	private int total_rocket_pack = 0;
	store_item_controller store_controller;
	// Store the shild value...
	private int shield_value = 0;

	/////////////Script's Properties ////////////////
	/// 
	// Store...
	store store_script;
	//Last saved missile count...
	private int last_saved_missile_count = 0;
	private int store_random_help_index = 0;

	// Main game manger...
	GameManager manager_script;
	GameObject ads_obj;
	private bool loading = false;

	//tells which mode is on  0 for ingame 1 for pause...
	[HideInInspector]
	public int Mode;

	public GameObject rocket_launcher_obj;
	private bool throw_ger = true;
	//rocket remainig...
	[HideInInspector]
	public int rocket_remaining;

	public int total_level_rockets = 0;

	public static bool is_airstrike_start = false;

	// Show crosshair...
	[HideInInspector]
	public bool should_show_crosshair = false;
	// Show redcross hair...
	[HideInInspector]
	public bool red_cross_hair = false;

	// permit firing...
	[HideInInspector]
	public bool can_fire = false;

	private bool should_show_rate_us = false;


	public GameObject loading_obj;
	public float time_remain;

	public GameObject more_game_panal;
	public GameObject zoom_btn;
	public GameObject store_panel;
	// Parent env script...
	array_start_pos env_script;

	//Panel For Pause...
	public GameObject pause_panel;

	// Panel for level complete...
	public GameObject level_success_panel;

	// Panel for level failure...
	public GameObject level_fail_panel;

	//Panel for rate us after first play...
	public GameObject rate_us_panel;

	public GameObject rate_us_check;

	//Text showing number of items...
	public Text air_strike_count;
	public Text medi_kit_count;
	public Text health_value_count;
	public Text enemies_killed_count;
	public Text armour_value_count;
	public GameObject armour_label;



	//Panels for Level failure or level accomplishment...
	public GameObject share_us_panel;
	public GameObject share_added_coins;
	public GameObject doubled_panel;

	public GameObject relaod_text;
	/////////////////////////////////////////////////////////
	float native_width = 1280f;
	float native_height = 800f;

	public Text time_remain_text;
	public Text double_coins_text;
	public Text game_end_total_coins;
	public Text game_end_enimies_killed_count;
	public Text game_end_headshot_count;
	public GameObject not_enough_panel;
	public Button but;
	public Sprite rocket_sprite;
	public Sprite gunner_sprite;
	public GameObject rocket_count_left;

	/// ROcket launcher GUI...
	public GameObject out_of_rockets;
	public Text rocket_count;
	public GameObject cross;


	//////////////////////////////////////



	public Image health_img;
	public Image red_health;
	public Image blue_health;
	private GameObject player;

	//Fire button toggled by left right button...
	public GameObject shoot;
	private bool fire_button;

	// Use this for initialization
	void Awake ()
	{
		Mode = 0;

		//Initializing health points....
		player_health = 100;
		//Setting GUI of health points...
		health_img.fillAmount = player_health;
		player = GameObject.FindGameObjectWithTag ("Player");

		// Keeps the device screen awake during play, which may run with no touch input for long
		// stretches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;// for Never Sleep..
		Screen.orientation = ScreenOrientation.Landscape;// For Making Screen Orianatation Landscape...

		//Panel which has buttons for quitting the game...
		more_game_panal.SetActive (false);

	}

	// Use this for initialization

	void Start ()
	{
		store_script = gameObject.GetComponent<store> ();//Store Script...
		level_no = GameManager.level_no;// Getting Level no...

		//Get total total_rocket-when missions completed...
		total_level_rockets = enemy_spawner.max_rockets;

		store_controller = GameObject.FindGameObjectWithTag ("store_item_controller").GetComponent<store_item_controller> ();//Getting store item controller  script...
		//Getting saved missile count from playerpref...
		last_saved_missile_count = PlayerPrefs.GetInt ("saved_missiles", 0);
		//Main game manage script...
		manager_script = gameObject.GetComponent<GameManager> ();//Main Game Manager Script Initialized...
		//This variables indicates whether user can fire Rocket...
		can_fire = false;

		//This is an Ad object in which ads present...
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		// Indicator for showing wether user using Air- Rocket bombing or not...
		red_cross_hair = false;

		//Indicator for knowing if user watched video or not...
		if (!PlayerPrefs.HasKey ("video_watched")) {
			PlayerPrefs.SetInt ("video_watched", 0);
		}


		//Update soldier killed...
		update_soldier_killed ();
		//This is For changing health..
		// Damage 0 gives 100 health, a full bar and no armour label.
		health_changes (0);

		env_script = GameObject.FindGameObjectWithTag ("env").GetComponent<array_start_pos> ();
	}

	// Update is called once per frame
	void Update ()
	{

	}




	public void level_failed (string failure)
	{
	}
	//Updating rockets...
	public void update_rocket_value (int rocket)
	{
		
		if (rocket > 0) {
			out_of_rockets.SetActive (false);
		}
		rocket_count.text = rocket.ToString ();
	}

	//To show that rocket finished...
	public void rocket_finished ()
	{

		out_of_rockets.SetActive (true);
	}





	//Update all the remaining time...
	public static int rate_us_iterator = 1;

	public void update_time_gui ()
	{
		if (is_game_ended) {
			return;
		}
		// Example: 125 seconds gives "02" for the minutes and "05" for the seconds, so the text
		// reads "02:05".
		string minutes = Mathf.Floor (Mathf.Round (time_remain) / 60).ToString ("00");
		string second = (Mathf.Round (time_remain) % 60).ToString ("00");
		string time_remain_to_play = minutes + ":" + second;
		time_remain_text.text = time_remain_to_play;

		// Each call made while time is at or below zero queues another make_game_end after 12
		// seconds, until is_game_ended stops further calls.
		if (time_remain <= 0) { 
			Invoke ("make_game_end", 12f);
		}
	}

	//Making Game Load manager
	public void make_game_end ()
	{
		manager_script.game_lost_called ();
	}

	//Update soldier killed using time...
	public void update_soldier_killed ()
	{

	}

	//Call when pasue button press is triggered...
	public void paused_btn_pressed ()
	{
		pause_panel.SetActive (true);
		more_game_panal.SetActive (true);
		// A timeScale of 0 freezes physics and scaled-time Invokes. Every exit path sets it back
		// to 1 before a scene loads.
		Time.timeScale = 0;
		Mode = 1;
		show_ads ();
	}


	//Call when resume button press is triggered...
	public void resume_pressed ()
	{
		Time.timeScale = 1;
		Mode = 0;
		more_game_panal.SetActive (false);
		pause_panel.SetActive (false);
	}
	//Call When Restart button pressed..
	public void restart_btn_pressed ()
	{
		Time.timeScale = 1;

		loading_obj.SetActive (true);
		game_data.is_game_end = false;
		// Reloads the active scene through the loading screen, so the level starts again from the
		// beginning.
		loading_obj.SendMessage ("start_loading_loaded");
		PlayerPrefs.SetInt ("Playing_first_time",0);
	}

	//Calle when Home button pressed...
	public void home_btn_pressed ()
	{
		Time.timeScale = 1;

		loading_obj.SetActive (true);
		game_data.is_game_end = false;
		GameManager1.ingame = true;
		loading_obj.SendMessage ("start_loading", "main_menu");
		PlayerPrefs.SetInt ("Playing_first_time",0);

	}

	//Call when rate us pressed...
	public void rate_us_pressed ()
	{
		Application.OpenURL (links.rate_us_link);
	}

	//Call when next level button pressed...
	//It means it is win...

	public void next_button_pressed ()
	{
		PlayerPrefs.SetInt ("Playing_first_time",0);
		Time.timeScale = 1;
		// Only the static level number carries over into the next scene. The main menu then goes
		// on with weapon selection for that level.
		level_no++;//Incrementing leve number for going to next level...
		GameManager.level_no = level_no;//Setting incrimented level no...
		game_data.is_game_end = false;
		GameManager1.ingame = true;
		GameManager1.make_weapon_selection = true;
		loading_obj.SetActive (true);
		loading_obj.SendMessage ("start_loading", "main_menu");//Loading the main menu...
	}

	//When Buy_now button pressed...
	public void buy_button_pressed ()
	{
		store_panel.SetActive (true);//Open store panel when buy button is pressed...




		// Tells the store where to return when it closes. Because of this, the failure panel can
		// be hidden right after.
		store_panel.SendMessage ("set_prev_panel", level_fail_panel);//Setting prev panel after transition...
		level_fail_panel.SetActive (false);
	}





	//Call when air_strike btn pressed...

	public void air_strike_pressed ()
	{

		if (total_air_strikes > 0) {

			// The 1-second delay is scaled time, so it stalls while the game is paused. bombard
			// checks the count again when it fires.
			Invoke ("bombard", 1f);
		} else {
			//Open store_controller Panel instantly to buy 
			store_panel.SetActive (true);
			store_panel.SendMessage ("set_prev_panel", in_game_panel);
			store_panel.SendMessage ("open_store_panel_no", 2);
		}

	}
	// we can use this also to go front when it is ok ....
	public void custom_airstrike ()
	{
		if (total_air_strikes > 0) {
			GameObject.FindGameObjectWithTag ("breath").SendMessage ("fade_in_call");
			GameObject.FindGameObjectWithTag ("breath").SendMessage ("fade_out_call");
			in_game_panel.SetActive (false);
			// The player object stays active while the tank action runs.
			if (!player_switcher.tank_action_started) {
				player_obj.SetActive (false);
			}
		} else {
			//Open store_controller Panel instantly to buy 
			store_panel.SetActive (true);
			store_panel.SendMessage ("set_prev_panel", in_game_panel);
			store_panel.SendMessage ("open_store_panel_no", 2);
		}
	}

	public void off_custom_airstrike ()
	{
	
	}

	public void bombard ()
	{
		if (total_air_strikes > 0) { 
			store_controller.bombard_enemies ();

			// At tutorial step 6 the tutorial goes on to the mini-map after the first air strike.
			if (PlayerPrefs.GetInt ("tut") == 6) {
				GameObject.FindGameObjectWithTag ("tutorial").SendMessage ("mini_map");
			}
		}//Bombarding the enimes on main battle field...
	}

	//Call when user press medi_kit button...
	public void medi_kit_pressed ()
	{
		if (total_medic_packs > 0) {
			// At tutorial step 8 the tutorial is told that the medic button was used.
			if(PlayerPrefs.GetInt ("tut") == 8){
				GameObject.FindGameObjectWithTag ("tutorial").SendMessage ("medic_btn_complte");
			}
			store_controller.use_medic_kit ();//Using medic packs...
		} else {
			//Open store_controller panel to buy medic packs...
			store_panel.SetActive (true);
			store_panel.SendMessage ("open_store_panel_no", 1);
			store_panel.SendMessage ("set_prev_panel", in_game_panel);
		}

	}

	//Call when rocket lancnher reload and min sound is called..
	public void rocket_used ()
	{
		if (total_rocket_pack > 0) {
			store_controller.consume_rocket ();//Using rockets...
		}
	}

	//Call this when game end.......
	public void game_is_ended (bool status)
	{
		PlayerPrefs.SetInt ("Playing_first_time",0);
		game_data.is_game_end = true;
		// Only the first call scores the game and sets Mode 2. Later calls only set the flags
		// again.
		if (!is_game_ended) {
			is_game_ended = true;
			game_status = status;
			calculate_scores (); 
			//Make game end Mode after some delay...
			Invoke ("make_game_end_mode", 1f);
		}
	}

	//For showing store panel after first play...
	public void open_store_panle ()
	{
		store_panel.SetActive (true);
	}

	//Make game end after some delay...
	public void make_game_end_mode ()
	{
		Mode = 2;
	}

	//Call when fb button pressed...
	public void fb_pressed ()
	{
		Application.OpenURL (links.fb_link);
	}

	// Calculate scores...
	public void calculate_scores ()
	{
		//Get all the killed soldiers till now...
		soldier_killed = GameManager.soldier_killed;
		infantry_units_killed = GameManager.humvee_destroyed;
		heli_destroyed = GameManager.heli_destroyed;
		// The per-soldier rate is 3, 4 or 5 coins, because the upper bound of the int Range is
		// exclusive.
		int coins_per_soldier = Random.Range (3, 6);
		int head_count = Gun.head_shot_count;
		game_end_enimies_killed_count.text = soldier_killed.ToString ();


		// Example: 10 soldiers at 4 coins, 2 vehicles at 5 and 1 heli at 10 gives 40 + 10 + 10 =
		// 60 coins.
		total_coins = (soldier_killed * coins_per_soldier) + (infantry_units_killed * 5)
		+ (heli_destroyed * 10);
		if (GameObject.FindGameObjectWithTag ("env") != null) {
			GameObject.FindGameObjectWithTag ("env").SetActive (false);
		}

		if (GameObject.FindGameObjectWithTag ("first_person") != null) {
			GameObject.FindGameObjectWithTag ("first_person").SetActive (false);
		}

		if (game_status) {
			int max_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
			
			// Winning the highest unlocked level, or a level above it, doubles the reward and
			// raises the unlock count by one. Example: level 4 with 4 unlocked pays 120 and sets
			// the count to 5.
			if (level_no >= max_unlocked) {
				total_coins *= 2;
				max_unlocked = max_unlocked + 1;
			}
			int total_coins_temp = PlayerPrefs.GetInt ("total_coins");//Get total coins...
			total_coins_temp = total_coins_temp + total_coins;//Adding coins...
			// A replayed level, one below the unlock count read before the raise, gets a random 5
			// to 19 saved in place of the computed total, and the shown total is drawn on its own.
			if (level_no < PlayerPrefs.GetInt ("levels_unlocked")) {
				total_coins_temp = PlayerPrefs.GetInt ("total_coins");//Get total coins...
				total_coins_temp = total_coins_temp + Random.Range (5, 20);
				if (GameManager.level_no == 1) {
					total_coins = 5;	
				} else {
					total_coins = Random.Range (5, 20);
				}
			}
			PlayerPrefs.SetInt ("levels_unlocked", max_unlocked);
			
			PlayerPrefs.SetInt ("total_coins", total_coins_temp);//Save total coins...
			fps_camera.SendMessage ("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);



			pause_panel.SetActive (false);//Deactivate Pause Panel...
			level_success_panel.SetActive (true);//Activate Success panel...
			//Showing total earning coins....

			game_end_total_coins.text = total_coins.ToString ();
			game_end_headshot_count.text = head_count.ToString ();
		} else {
			show_ads ();
			//Activate Level Failure Panel
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);

			enemies_killed_level_failed.text = soldier_killed.ToString ();


		}


	}

	//Open not enough coins panel if it is not open...
	public void nec_open ()
	{
		if (!not_enough_panel.activeSelf) {
			not_enough_panel.SetActive (true);
		}
	}


	// Call When any player hits by any enimes...
	public void health_changes (int overall_damage)
	{

		// The damage value is a net amount. A negative value means armour: damage -30 gives 130
		// health, which splits into 100 health and 30 shield. The fill bar uses the value before
		// the split and is clamped.
		player_health = 100 - overall_damage;
		float amountToFill = Mathf.Clamp01 (player_health / 100.0f);//Calculating amount to fill....
		health_img.fillAmount = amountToFill;//Setting health...
		//If player health is greater than 100 than shield is available-if value is bigger than 100....
		shield_value = 0;//Making shild value zero initially...

		//Calculate shield value...
		if (player_health > 100) {
			
			shield_value = player_health - 100;
			player_health = 100;//Setting again player health to 100...
		}
		//Making Player health 0-if it goes down 0
		if (player_health < 0) {
			player_health = 0;
			
		}
		//Setting shield value...
		if (shield_value > 0) {
			armour_label.SetActive (true);
			armour_value_count.text = shield_value.ToString ();

		} else {
			armour_label.SetActive (false);
		}

	}


	//Save the remaining rockets...
	public void check_for_rockets ()
	{
		//Saving total left missles...

		int total_saved_missile = PlayerPrefs.GetInt ("saved_missiles", 0);

		// The saved count only ever stays the same or goes down. Example: 5 saved and 8 remaining
		// keeps 5, while 3 remaining saves 3.
		if (rocket_remaining > total_saved_missile) {
			
			PlayerPrefs.SetInt ("saved_missiles", total_saved_missile);
		} else {
			PlayerPrefs.SetInt ("saved_missiles", rocket_remaining);
		}


	}




	//Setting Gui values...
	public void set_items_gui_values (int air_strike_value, int medic_pack_value, int shield_count_value, int rocket)
	{

		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
		total_rocket_pack = rocket;
		air_strike_count.text = total_air_strikes.ToString ();
		medi_kit_count.text = total_medic_packs.ToString ();

	}

	//Reload the current level...
	public void start_play ()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	// Call when store button is pressed...
	//Refresh missiles count...
	public void refresh_values ()
	{
		store_controller.calculate_variable_values ();
		//Getting saved missile count from playerpref...
		int saved_missile = PlayerPrefs.GetInt ("saved_missiles", 0);
		if (saved_missile > last_saved_missile_count && rocket_launcher_obj != null) {
			int difference_in_missiles = saved_missile - last_saved_missile_count;
		
		} else {
			if (rocket_launcher_obj != null) {
		}
		}
	}

	//Call for permiting infantry to fire...
	public IEnumerator permit_to_fire ()
	{
		yield return new WaitForSeconds (0.3f);
		can_fire = true;
	}

	//To show ads....
	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_counter++;
			ads_obj.SendMessage ("start_ad");
		}
	}

	//Call when rate_us check button pressed...
	public void oprn_rate_check ()
	{
		// The rate check shows at most once per instance, and only on level 3.
		if (!rate_once && level_no == 3) {
			rate_us_check.SetActive (true);
			rate_once = true;
		}
	}


	//Call when rate check pressed...
	public void rate_us_check_pref_yes ()
	{
		PlayerPrefs.SetString ("like_game", "yes");
		check_is_heyzap_avail ();
		rate_us_check.SetActive (false);
	}

	//Call when rate check pressed...
	public void rate_us_check_pref_no ()
	{
		PlayerPrefs.SetString ("like_game", "no");
		rate_us_check.SetActive (false);
	}

	//Call to check whether Rate us and share us is available or not...
	private bool rate_once = false;

	public void check_is_heyzap_avail ()
	{
		// The rate panel shows until "rate_us_pressed" is set. After that the share panel shows on
		// every third call, when the iterator mod 3 equals 2, and only until a share is made.
		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0) {
			
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);

		} else if (PlayerPrefs.GetInt ("share_us_propmt", 0) == 0 && rate_us_iterator % 3 == 2) {
			rate_us_iterator++;
			should_show_rate_us = false;

			rate_us_panel.SetActive (false);

			share_us_panel.SetActive (true);
		} else {
			rate_us_iterator++;
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (false);
		}

	}

	//Call when video watched...
	public void reward_video_add_coins ()
	{
		// Saves the current reward a second time, so the player ends up with double. The displayed
		// total is doubled after saving, so calling this again adds the doubled amount.
		int total_coins_temp = PlayerPrefs.GetInt ("total_coins");//Get total coins...
		total_coins_temp = total_coins_temp + total_coins;//Adding coins...
		PlayerPrefs.SetInt ("total_coins", total_coins_temp);//Save total coins...

		doubled_panel.SetActive (true);
		total_coins = total_coins + total_coins;
		double_coins_text.text = total_coins.ToString ();
		game_end_total_coins.text = total_coins.ToString ();
	}

	//Call when share video watched...
	public void share_add_coins ()
	{
		int total_coins_temp = PlayerPrefs.GetInt ("total_coins");//Get total coins...
		total_coins_temp = total_coins_temp + 100;//Adding coins...
		PlayerPrefs.SetInt ("total_coins", total_coins_temp);//Save total coins...

		total_coins = total_coins + 100;
		game_end_total_coins.text = total_coins.ToString ();
	}

	//Call when share button pressed...
	public void share_game ()
	{
		// Setting this flag stops check_is_heyzap_avail from offering the share panel again.
		PlayerPrefs.SetInt ("share_us_propmt", 1);

		Share share_obj = FindObjectOfType (typeof(Share)) as Share;
		share_obj.share_game ();
		share_add_coins ();
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (true);

	}

	public void simple_share ()
	{

		Share share_obj = FindObjectOfType (typeof(Share)) as Share;
		share_obj.share_game ();
	}


	//Call when share_close_btn pressed..
	public void share_close_btn ()
	{
		share_us_panel.SetActive (false);
	}

	//When ok pressed to do trinsaction...
	public void ok_pressed_doubled ()
	{
		doubled_panel.SetActive (false);
	}

	public void ok_pressed_share_added_coins ()
	{
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}

	//Call when more games presssed...
	public void open_more_games ()
	{
		Application.OpenURL (links.more_games_link1);
	}

	//Call when remove ads button pressed...
	public void remove_ads ()
	{
		//This is an Ad object in which ads present...
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}

	}


	public void coins_add_pressed ()
	{
		not_enough_panel.SetActive (true);
	}

	//Call when facebook button pressed...
	public void open_fb_link ()
	{
		Application.OpenURL (links.fb_link);
	}

	//Call When Switch gun...
	public void switch_gun ()
	{
		

		
	}

	//For hiding ingame panel...
	public void deactive_ingame_panel ()
	{

	}
	//Make active ingame panel...
	public void activeate_ingame_panel ()
	{
	}

	public void success_effect_completed ()
	{
		show_ads ();
		// At tutorial step 6 the next-level button panel is revealed.
		if (PlayerPrefs.GetInt ("tut") == 6) {
			next_btn_panel.SetActive (true);
		}
		string like = PlayerPrefs.GetString ("like_game", string.Empty);
		// Players who have not answered get the like-check on even levels. A "yes" leads to the
		// rate and share prompts on any level except level 1.
		if (like == string.Empty) {
			if ((level_no % 2) == 0) {
				rate_us_check.SetActive (true);
			}
		} else if (like == "yes" && GameManager.level_no != 1) {
			check_is_heyzap_avail ();
		}
	}

	//Call when left right button pressed...
	public void change_button ()
	{
		// Each press flips the state, so the shoot button is hidden on odd presses and shown on
		// even ones.
		fire_button = !fire_button;
		if (fire_button) {
			shoot.SetActive(false);
		
		} else {
			shoot.SetActive (true);
		}



	}
	//Call to enable the reload text...
	public void enable_the_reload ()
	{
		relaod_text.SetActive (true);
	}

	//Call to disable the reload text...
	public void disable_the_reload ()
	{
		relaod_text.SetActive (false);
	}

	//Call When Privacy Policy button pressed...
	public void open_privacy_link ()
	{
		Application.OpenURL (links.privacy_link);
	}

	//This function activates and deactivates ingame panel...
	public void activate_ingame_panel ()
	{
		in_game_panel.SetActive (true);

	}

	public void deactivate_ingame_panel ()
	{
		in_game_panel.SetActive (false);
	}

}
