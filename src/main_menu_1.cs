/*
 * Runs the main menu scene. Start seeds default PlayerPrefs, matches the sound and music toggle
 * objects and the GameManager1 volumes to the saved values, and refreshes every show_values label.
 * The public handlers are wired to UI buttons and swap which panels are active. Most handlers also
 * send screen_change to banner_go and Click to the main camera. While
 * tutorial_main_menu.is_tut_main_menu_running is set and the tut_main_menu pref matches, they also
 * forward a step message to tut_obj. The chosen mission and level go into statics before loading
 * starts, and ad and purchase requests go to the object tagged ads_obj when one exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using UnityEngine.Advertisements;

using UnityEngine.EventSystems;

public class main_menu_1 : MonoBehaviour
{
    /// <summary>
    /// set_player_prefs shows sound_yes and hides souund_no when the saved sound_value is 0, and
    /// does the reverse when it is 1; musics_yes and music_no follow music_value the same way.
    /// </summary>
    public GameObject sound_yes, souund_no, musics_yes,music_no;

    public Image settings_btn_dull_sprite, settings_btn_high_sprite;

    public GameObject banner_go;

    public GameObject tut_obj;

    public GameObject Image_of_fade;

    public GameObject music_game_object;

    public Camera cam_obj;

    public GameObject loading_panel;

    bool isMusicMute, isSoundMute;

    /// <summary>
    /// Static, so the mission picked in mission_btn_pressed is shared with other scripts and kept
    /// across scene loads.
    /// </summary>
    static public int mission_no = 0;

    public static bool once_splash;


    public GameObject mission_selection_panel;
    public GameObject level_selection_panel;
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject Weapon_Selection;

    public GameObject rate_us_panel;
    public GameObject store_penel;
    public GameObject nec_panel;

 
    int levels_unlocked = 1;
    int level_no;

    /// <summary>
    /// Found by the ads_obj tag in Start; it stays null when no such object exists, and show_ads
    /// then does nothing.
    /// </summary>
    GameObject ads_obj;


    void Awake()
    {
        game_data.is_game_end = false;
        cam_obj.orthographic = true;
    }

    // Use this for initialization
    void Start()
    {
        // Runs first so the defaults and toggle states exist before the checks below and before
        // the labels are refreshed.
        set_player_prefs();
        // On a first run the unlocked count starts at 1, which mission_sel_locking divides by
        // levels_in_mission to open mission 0 only.
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        if (!PlayerPrefs.HasKey("yes_no_rate_us"))
        {
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
        }
   
        PlayerPrefs.SetString("like_game", "yes");

        levels_unlocked =PlayerPrefs.GetInt("levels_unlocked");

        // Another scene sets this flag when the menu should reopen at level selection, and it is
        // cleared here so only the next Start acts on it. main_menu_panel is set active again at
        // the end of Start, so level selection shows over it.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            if (read_date.dev_release)
            {
                show_ads();
            }
            level_selection_panel.SetActive(true);
        }

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        show_values[] scripts = GameObject.FindObjectsOfType(typeof(show_values)) as show_values[];
       foreach (show_values item in scripts)
        {
            item.show();
        }

        main_menu_panel.SetActive(true);

    }

    /// <summary>
    /// Swaps the main menu for mission selection. screen_change uses DontRequireReceiver, so
    /// banner_go need not handle it.
    /// </summary>
    public void play_btn_presssed()
    {
        banner_go.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        mission_selection_panel.SetActive(true);
        main_menu_panel.SetActive(false);

        // Sent with the default option, so the main camera needs a Click handler or Unity logs an
        // error; every handler that ends this way shares that rule.
        Camera.main.SendMessage("Click");
    }

    public void setting_btn_pressed()
    {
        banner_go.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        // Tutorial steps are forwarded only while the tutorial runs and the saved tut_main_menu
        // step is 1, the guard most handlers use.
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu")==1)
        {
            tut_obj.SendMessage("seetings_back");
        }

        main_menu_panel.SetActive(false);
        setting_menu_panel.SetActive(true);

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Does not quit. It shows the rate-us panel, after an ad when read_date.dev_release is set.
    /// </summary>
    public void exit()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }
        rate_us_panel.SetActive(true);

        Camera.main.SendMessage("Click");
    }

    public void rate_us_btn_pressed() {
        // Marks the rating as done, so exit_rate quits directly from then on.
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Application.OpenURL(links.rate_us_link);

        Camera.main.SendMessage("Click");
    }

    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Level selection opens on top of mission selection, which stays active;
    /// back_of_level_selection_pressed hides only level selection.
    /// </summary>
    public void mission_btn_pressed(int mission_no1)
    {

        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("level_one");
        }
        mission_no = mission_no1;
        level_selection_panel.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);

        Camera.main.SendMessage("Click");
    }

    public void back_of_mission_pressed()
    {
        banner_go.SetActive(false);
        mission_selection_panel.SetActive(false);
        main_menu_panel.SetActive(true);

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Tutorial steps 1 and 3 each get their own message. The level goes into the static
    /// GameManager.level_no so it outlives the scene load that loading_panel starts with the
    /// argument "1".
    /// </summary>
    public void level_btn_pressed(int level_no_pressed)
    {
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("level_one_complete");
        }
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 3)
        {
            tut_obj.SendMessage("level_two_complete");

        }
        level_no = level_no_pressed;
        GameManager.level_no = level_no;
        level_selection_panel.SetActive(false);
        loading_panel.SetActive(true);
        Weapon_Selection.SetActive(true);
        loading_panel.SendMessage("start_loading","1");
        Camera.main.SendMessage("Click");
    }

    public void back_of_level_selection_pressed()
    {
        banner_go.SetActive(false);
        level_selection_panel.SetActive(false);

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Must be called from a UI click: the selected object, which is the pressed button, is hidden
    /// and opposite is shown. Volume flips only between exactly 1 and 0 and is saved. For example,
    /// 1 becomes 0 and sound_value is stored as 0, while any other volume stays unchanged even
    /// though the buttons still swap.
    /// </summary>
    public void sound_btn_pressed(GameObject opposite) {
        GameObject self = EventSystem.current.currentSelectedGameObject;

        self.SetActive(false);
        opposite.SetActive(true);
        if (GameManager1.sound_volume == 1f)
        {
   
            GameManager1.sound_volume = 0;
            PlayerPrefs.SetFloat("sound_value", 0);
        }
        else if (GameManager1.sound_volume == 0)
        {
        
            GameManager1.sound_volume = 1f;
            PlayerPrefs.SetFloat("sound_value", 1);
        }
    }

    public void music_btn_pressed(GameObject opposite)
    {
        GameObject self = EventSystem.current.currentSelectedGameObject;

        self.SetActive(false);
        opposite.SetActive(true);
        if (GameManager1.music_volume == 1f)
        {
            PlayerPrefs.SetFloat("music_value", 0);

            GameManager1.music_volume = 0;

        }
        else if (GameManager1.music_volume == 0)
        {
          
            GameManager1.music_volume = 1f;
            PlayerPrefs.SetFloat("music_value", 1);
        }
    }
    public void music_clicked_plus(Image music_image)
    {
    }
    public void music_clicked_min(Image music_image)
    {
    }
    public void sound_clicked_plus(Image sound_image)
    {
    }
    public void sound_clicked_min(Image sound_image)
    {
    }



    public void back_of_setting_pressed()
    {
        banner_go.SetActive(false);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("store_tut");
        }

        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);

        Camera.main.SendMessage("Click");
    }

    /// <summary>
    /// Uses only the reference cached in Start; unlike remove_adds it does not search again.
    /// </summary>
    public void show_ads()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad");
        }
    }
    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);
    }
    public void show_pop_up()
    {
        rate_us_panel.SetActive(true);
    }
    public void quit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Until rate_us_pressed is 1, leaving shows the rate-us pop-up; after that it quits. Example:
    /// a fresh install has the key at 0 from set_player_prefs, so the first exit shows the pop-up.
    /// </summary>
    public void exit_rate()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }
        if (PlayerPrefs.GetInt("rate_us_pressed",0)==0)
        {
            show_pop_up();
        }
        else {
            Application.Quit();
        }
    }




    /// <summary>
    /// nec_selection.ok_pressed calls this through SendMessage when its panel closes during
    /// tutorial step 1.
    /// </summary>
    public void nec_back_tutorial()
    {
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("open_weapon");
        }
    }
    /// <summary>
    /// Opens the panel only when it is not already active. An active weapon selection is sent
    /// off_the_weapon first, and nec_selection.ok_pressed later sends it on_the_weapon.
    /// </summary>
    public void nec_open()
    {
        banner_go.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("in_app_back_bt");
        }
        if (!nec_panel.activeSelf)
        {

            if (Weapon_Selection.activeInHierarchy)
            {
                Weapon_Selection.SendMessage("off_the_weapon");
            }
            nec_panel.SetActive(true);
        }
    }
    public void share_game()
    {
        Share obj = GameObject.FindObjectOfType(typeof(Share)) as Share;
        obj.share_game();
    }
    public void privacy()
    {
        Application.OpenURL(links.privacy_link);

    }
    /// <summary>
    /// Searches for the ads_obj tag again when the cached reference is null, so an ads object that
    /// appears after Start is still reached.
    /// </summary>
    public void remove_adds()
    {
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    public void Fb_open() {
        Application.OpenURL(links.fb_link);
    }
    /// <summary>
    /// Each key is written only when missing, so saved choices are kept and only a first run gets
    /// defaults. Toggles and volumes are set only for exact values 0 or 1; a saved sound_value of
    /// 0.5 leaves both sound objects and GameManager1.sound_volume unchanged.
    /// </summary>
    void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("sen_value"))
        {
            PlayerPrefs.SetFloat("sen_value", 0.5f);
        }

        if (!PlayerPrefs.HasKey("music_value"))
        {
            PlayerPrefs.SetFloat("music_value", 1.0f);
        }
        if (!PlayerPrefs.HasKey("sound_value"))
        {
            PlayerPrefs.SetFloat("sound_value", 1.0f);
        }


        if (PlayerPrefs.GetFloat("sound_value") == 0)
        {
            souund_no.SetActive(false);
            sound_yes.SetActive(true);
            GameManager1.sound_volume = 0;
        }

        if (PlayerPrefs.GetFloat("sound_value") == 1)
        {
            sound_yes.SetActive(false);
            souund_no.SetActive(true);
            GameManager1.sound_volume = 1;
        }
        if (PlayerPrefs.GetFloat("music_value") == 0)
        {
            music_no.SetActive(false);
            musics_yes.SetActive(true);
            GameManager1.music_volume = 0;
        }

        if (PlayerPrefs.GetFloat("music_value") == 1)
        {
            musics_yes.SetActive(false);
            music_no.SetActive(true);
            GameManager1.music_volume = 1;
        }


        // First-run defaults: 10 coins, one air strike, one medic pack, both tutorial steps at 0
        // and the rating not yet done.
        if (!PlayerPrefs.HasKey("Playing_first_time"))
        {
            PlayerPrefs.SetInt("Playing_first_time", 1);
        }

        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 10);
        }

        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 1);
        }

        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 1);
        }
        if (!PlayerPrefs.HasKey("tut_main_menu"))
        {
            PlayerPrefs.SetInt("tut_main_menu", 0);
        }


        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut", 0);
        }

        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("game_is_running_first_time_or_not"))
        {
            PlayerPrefs.SetInt("game_is_running_first_time_or_not", 1);
        }





        show_values[] scripts = GameObject.FindObjectsOfType(typeof(show_values)) as show_values[];
        foreach (show_values item in scripts)
        {
            item.show();
        }




    }
    /// <summary>
    /// Weapon selection is sent off_the_weapon while the store is open, and back_of_store_panel
    /// sends on_the_weapon when it closes.
    /// </summary>
    public void open_store_panel()
    {
        banner_go.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("store_back");
        }
        if (Weapon_Selection.activeInHierarchy)
        {
            Weapon_Selection.SendMessage("off_the_weapon");
        }
        store_penel.SetActive(true);
    }
    public void back_of_store_panel()
    {
        banner_go.SetActive(false);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("in_app_");
        }
        if (Weapon_Selection.activeInHierarchy)
        {
            Weapon_Selection.SendMessage("on_the_weapon");
        }
        store_penel.SetActive(false);
    }
    public void open_weapon_selection()
    {
        banner_go.SetActive(true);
        banner_go.SendMessage("screen_change", SendMessageOptions.DontRequireReceiver);
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("upgrade_click");

        }

        main_menu_panel.SetActive(false);
        Weapon_Selection.SetActive(true);
    }
    public void back_of_weapon_selection_tut()
    {
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("mission_panel_open");
        }
    }

    public void video_close_btn()
    {
        main_menu_panel.SetActive(true);
    }

    /// <summary>
    /// Starts the 3.25 fade, hides the menu and turns off the music object; stop_video turns both
    /// back on.
    /// </summary>
    public void play_video()
    {
        fade_out_call();
        main_menu_panel.SetActive(false);
        music_game_object.SetActive(false);
    }

    public void stop_video()
    {
        if (tutorial_main_menu.is_tut_main_menu_running && PlayerPrefs.GetInt("tut_main_menu") == 1)
        {
            tut_obj.SendMessage("settings_tut");
        }
        fade_out_call();
        main_menu_panel.SetActive(true);
        music_game_object.SetActive(true);
    }
    /// <summary>
    /// Image_of_fade is activated before its Fade_Manager_F is called. Fade-in passes true with
    /// 1.25, and fade-out passes false with 3.25.
    /// </summary>
    public void fade_in_call()
    {
        Image_of_fade.SetActive(true);
        Image_of_fade.GetComponent<Fade_Manager_F>().Fade(true, 1.25f);
    }
    public void fade_out_call()
    {
        Image_of_fade.SetActive(true);
        Image_of_fade.GetComponent<Fade_Manager_F>().Fade(false, 3.25f);

    }

    //vid
    public void show_vid_ad()
    {
        
    }

    public void close_panel()
    {
    }

    public void close_panel_reward_panel()
    {
    }
    public void give_the_coins()
    {
    }
}
