/*
 * Exercises the main menu through the play helpers: menu() opens it, run() plays scripted clicks,
 * touches and frame waits, and each test then checks panels, texts, PlayerPrefs values, static
 * flags and the Engine records of errors, log lines, opened URLs and quit requests. A first launch
 * seeds 10 coins, one air strike and one medic kit, and later numbers build on these, such as a
 * 5-coin purchase leaving 5. Some tests go on into a level scene by load or a level button, and
 * the last builds its own objects after fresh().
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static play;

public class MenuTests
{
    [Fact]
    public void first_launch_seeds_defaults_once_and_a_return_opens_level_selection()
    {
        menu();
        Assert.Equal(new[] { "10", "1", "1" }, new[] { text("coins_count"), text("airstrike_count"), text("medic_count") });
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("tut"));
        Assert.True(obj("sound_no").activeSelf && !obj("sound_yes").activeSelf);

        // Saved values are read again on reload: 250 coins show, a sound value of 0 swaps to the
        // sound_yes button, and the weapon-selection flag opens level selection and is then
        // cleared.
        PlayerPrefs.SetInt("total_coins", 250);
        PlayerPrefs.SetFloat("sound_value", 0);
        GameManager1.make_weapon_selection = true;
        load("main_menu");
        Assert.Equal("250", text("coins_count"));
        Assert.True(obj("sound_yes").activeSelf && !obj("sound_no").activeSelf);
        Assert.True(active("level_selection_panel"));
        Assert.False(GameManager1.make_weapon_selection);
        run("click level_back_btn menu back_of_level_selection_pressed");
        Assert.True(active("main_menu_panel") && !active("level_selection_panel"));
    }

    [Fact]
    public void panels_open_and_close_and_exit_quits_once_rated()
    {
        menu();
        // play and then a mission reach level selection; each back button returns one step.
        run("click play_btn menu play_btn_presssed", "click mission_0 menu mission_btn_pressed 0");
        Assert.True(active("level_selection_panel") && !active("main_menu_panel"));
        run("click level_back_btn menu back_of_level_selection_pressed", "click mission_back_btn menu back_of_mission_pressed");
        Assert.True(active("main_menu_panel") && !active("mission_selection_panel"));
        run("click settings_btn menu setting_btn_pressed");
        Assert.True(active("setting_menu_panel") && !active("main_menu_panel"));
        run("click settings_back_btn menu back_of_setting_pressed", "click store_btn menu open_store_panel");
        Assert.True(active("store_penel"));
        run("click store_back_btn menu back_of_store_panel", "click weapons_btn menu open_weapon_selection");
        Assert.True(active("Weapon_Selection") && !active("store_penel"));
        run("click weapon_back_btn Weapon_Selection back_pressed");
        Assert.True(active("main_menu_panel") && !active("Weapon_Selection"));

        // exit_rate asks for a rating first and does not quit; after rate_us_btn_pressed the same
        // button quits.
        run("click exit_btn menu exit_rate");
        Assert.True(active("rate_us_panel"));
        Assert.False(Engine.quit_requested);
        run("click rate_now_btn menu rate_us_btn_pressed", "click exit_btn menu exit_rate");
        Assert.True(Engine.quit_requested);
    }

    [Fact]
    public void video_hides_the_menu_and_music_and_the_fade_image_fades()
    {
        menu();
        // play_video hides the menu and music behind the fade image; fade_in_call takes its alpha
        // to 1 within 80 frames, and stop_video brings it back to 0 within 200 and restores the
        // menu and music.
        run("click video_btn menu play_video");
        Assert.False(active("main_menu_panel") || active("music_game_object"));
        Assert.True(active("Image_of_fade"));
        run("click stop_video_btn menu fade_in_call", "frames 80");
        Assert.Equal(1f, get<Image>("Image_of_fade").color.a);
        run("click stop_video_btn menu stop_video", "frames 200");
        Assert.Equal(0f, get<Image>("Image_of_fade").color.a);
        Assert.True(active("main_menu_panel") && active("music_game_object"));
    }

    [Fact]
    public void sound_and_music_toggles_swap_buttons_save_and_the_icons_follow()
    {
        menu();
        // One frame after settings open, the icon sprite reads on.
        run("click settings_btn menu setting_btn_pressed", "frames 1");
        Assert.Equal("on", get<Image>("sound_icon").sprite.name);
        // sound_no mutes, saves 0 and shows sound_yes, and the icon's own swap then shows off;
        // pressing sound_yes restores 1, and the music buttons do the same for music_value.
        run("click sound_no menu sound_btn_pressed sound_yes", "click sound_yes sound_icon sprite_swap2");
        Assert.True(active("sound_yes") && !active("sound_no"));
        Assert.Equal(0f, GameManager1.sound_volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("sound_value"));
        Assert.Equal("off", get<Image>("sound_icon").sprite.name);
        run("click sound_yes menu sound_btn_pressed sound_no", "click music_no menu music_btn_pressed music_yes",
            "click music_yes music_icon sprite_swap");
        Assert.Equal(1f, PlayerPrefs.GetFloat("sound_value"));
        Assert.Equal(0f, GameManager1.music_volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("music_value"));
        Assert.Equal("off", get<Image>("music_icon").sprite.name);
    }

    [Fact]
    public void sensitivity_is_saved_clamped_and_the_slider_snaps_to_it()
    {
        menu();
        // A value of 0.05, set without notifying and then applied, is clamped up to 0.1 in both
        // the saved value and the slider.
        run("click settings_btn menu setting_btn_pressed",
            "click sensitivity_slider sensitivity_slider SetValueWithoutNotify 0.05",
            "click sensitivity_slider sensitivity_slider on_slider_change");
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(0.1f, get<Slider>("sensitivity_slider").value);
        // The saved value is read when settings open: 0.8 shows after closing and reopening them.
        PlayerPrefs.SetFloat("sen_value", 0.8f);
        run("click settings_back_btn menu back_of_setting_pressed", "click settings_btn menu setting_btn_pressed");
        Assert.Equal(0.8f, get<Slider>("sensitivity_slider").value);
    }

    [Fact]
    public void missions_and_levels_unlock_from_the_count()
    {
        menu();
        // Ten levels to a mission: 12 unlocked opens mission_1 with its levels 1 and 2, while
        // level_3 stays locked.
        PlayerPrefs.SetInt("levels_unlocked", 12);
        run("click play_btn menu play_btn_presssed", "click mission_1 menu mission_btn_pressed 1");
        Assert.True(active("mission_1") && !active("mission_1_locked"));
        Assert.True(active("level_2") && !active("level_2_locked"));
        Assert.True(active("level_3_locked") && !active("level_3"));
        Assert.True(get<Animator>("level_2").GetBool("unlocked"));
    }

    [Fact]
    public void a_mission_below_the_count_shows_every_level_without_error()
    {
        menu();
        // 15 is past every level of mission 0, which shows all ten unlocked without logging an
        // error.
        PlayerPrefs.SetInt("levels_unlocked", 15);
        run("click play_btn menu play_btn_presssed", "click mission_0 menu mission_btn_pressed 0");
        Assert.Empty(Engine.errors);
        Assert.True(Enumerable.Range(1, 10).All(i => active("level_" + i) && get<Animator>("level_" + i).GetBool("unlocked")));
    }

    [Fact]
    public void a_level_button_loads_scene_1_through_the_loading_panel_and_restart_reloads_it()
    {
        menu();
        // The loading panel reads 33% after 2 frames, 99% after 10 and Done after 19; the scene
        // named 1 is active 3 frames later.
        run("click play_btn menu play_btn_presssed", "click mission_0 menu mission_btn_pressed 0",
            "click level_1 menu level_btn_pressed 1", "frames 2");
        Assert.Equal(1, GameManager.level_no);
        Assert.Equal("33%", text("percentage_loaded"));
        run("frames 8");
        Assert.Equal("99%", text("percentage_loaded"));
        Assert.Equal("LOADING .", text("loading_string"));
        run("frames 9");
        Assert.Equal("Done", text("percentage_loaded"));
        run("frames 3");
        Assert.Equal("1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        InGameGUI first = get<InGameGUI>("ingamegui");
        // Restart from the pause panel destroys the running GUI, loads a new one and leaves the
        // time scale at 1.
        run("click pause_btn ingamegui paused_btn_pressed", "click restart_btn ingamegui restart_btn_pressed", "frames 30");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(first == null);
        Assert.NotNull(get<InGameGUI>("ingamegui"));
    }

    [Fact]
    public void weapons_browse_wrap_buy_and_equip()
    {
        menu();
        // prev from the first weapon wraps to gun_3; with 10 coins its price is refused and the
        // coins stay.
        run("click weapons_btn menu open_weapon_selection", "click prev_weapon_btn Weapon_Selection prev_weapon_btn_click");
        Assert.True(active("gun_3") && active("locked_3"));
        run("click buy_btn_3 Weapon_Selection buy_weapon price_3");
        Assert.True(active("not_enough_panel"));
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));

        // Two nexts go gun_3, gun_1, gun_2; its price of 5 leaves 5 coins, and a bought weapon is
        // equipped at once.
        run("click next_weapon_btn Weapon_Selection next_weapon_btn_click", "click next_weapon_btn Weapon_Selection next_weapon_btn_click");
        Assert.True(active("gun_2") && !active("gun_1"));
        run("click buy_btn_2 Weapon_Selection buy_weapon price_2");
        Assert.Equal(5, PlayerPrefs.GetInt("total_coins"));
        Assert.True(active("unlocked_2") && active("equipped_2"));
        Assert.Equal(2, game_data.Instance.get_ist_weapon_no());

        // Equipping weapon 1 copies its saved zoom level, 3, into game_data.
        PlayerPrefs.SetInt("weapon_1_zoom", 3);
        run("click prev_weapon_btn Weapon_Selection prev_weapon_btn_click", "click equip_btn_1 gun_1 btn_equip");
        Assert.Equal(1, game_data.Instance.get_ist_weapon_no());
        Assert.True(active("equipped_1") && !active("equip_btn_1"));
        Assert.Equal(3, game_data.Instance.zoom);
    }

    [Fact]
    public void an_out_of_range_saved_weapon_falls_back_to_weapon_1()
    {
        menu();
        // A saved weapon number of 9 is out of range; opening selection shows gun_1 and stores 1.
        game_data.Instance.set_ist_weapon_no(9);
        run("click weapons_btn menu open_weapon_selection");
        Assert.Empty(Engine.errors);
        Assert.True(active("gun_1"));
        Assert.Equal(1, game_data.Instance.get_ist_weapon_no());
    }

    [Fact]
    public void upgrade_screen_moves_rotates_and_buys_a_level()
    {
        menu();
        // The upgrade screen switches the canvas to overlay and the UI camera to perspective at
        // view_0, and a touch drag rotates the weapon.
        run("click weapons_btn menu open_weapon_selection", "click upgrade_btn_1 Weapon_Selection upgrade_btn_pressed 1");
        Camera cam = get<Camera>("UI_Camera");
        Assert.Equal(RenderMode.ScreenSpaceOverlay, get<Canvas>("Canvas").renderMode);
        Assert.False(cam.orthographic);
        Assert.Equal(obj("view_0").transform.position, cam.transform.position);
        run("frames 1", "touch 300 0");
        Assert.NotEqual(0f, Quaternion.Angle(Quaternion.identity, obj("weapon").transform.rotation));

        // Choosing zoom resets the weapon rotation and moves the camera to view_1 within 120
        // frames.
        run("click zoom_btn upgrade_gun active_on 1", "frames 120");
        Assert.True(active("zoom_upgrade_btn") && !active("stabilizer_btn"));
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, obj("weapon").transform.rotation));
        Assert.True(Vector3.Distance(cam.transform.position, obj("view_1").transform.position) < 0.1f);
        Assert.Equal("5", text("zoom_price"));
        // Zoom goes from 1 to 2 for 5 coins: the bar fills by 0.2 a level, 0.4 here, and the next
        // price is 10.
        run("click zoom_upgrade_btn zoom upgrade_pressed");
        Assert.Equal(2, PlayerPrefs.GetInt("weapon_1_zoom"));
        Assert.Equal(0.4f, get<Image>("zoom_bar").fillAmount, 3);
        Assert.Equal("10", text("zoom_price"));
        Assert.Equal(5, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal("5", text("coins_count"));

        // Closing the bought zoom category brings the category buttons back.
        run("click overview_btn UI_Camera new_target_is 0");
        Assert.True(active("stabilizer_btn"));
        // The next category closes as its own: no flag of the bought one is left over.
        run("click stabilizer_btn upgrade_gun active_on 2", "click overview_btn UI_Camera new_target_is 0");
        Assert.False(inventory.is_zoom || inventory.is_stab);
        Assert.True(get<Animator>("stabilizer_blip_2").GetBool("silencer_forward"));
        // Back restores the camera-space canvas, the orthographic camera and a disabled
        // moveCamera.
        run("click upgrade_back_btn upgrade_panel back_pressed");
        Assert.True(active("Weapon_Selection"));
        Assert.Equal(RenderMode.ScreenSpaceCamera, get<Canvas>("Canvas").renderMode);
        Assert.True(cam.orthographic);
        Assert.False(cam.GetComponent<moveCamera>().enabled);
    }

    [Fact]
    public void weapon_2_upgrades_its_own_levels()
    {
        menu();
        run("click weapons_btn menu open_weapon_selection", "click next_weapon_btn Weapon_Selection next_weapon_btn_click",
            "click buy_btn_2 Weapon_Selection buy_weapon price_2", "click upgrade_btn_2 Weapon_Selection upgrade_btn_pressed 2",
            "click zoom_btn upgrade_gun active_on 1", "click zoom_upgrade_btn zoom upgrade_pressed");
        // Upgrade levels are kept per weapon: weapon_2_zoom rises to 2 while weapon_1_zoom is
        // still 0.
        Assert.Equal(2, PlayerPrefs.GetInt("weapon_2_zoom"));
        Assert.Equal(0, PlayerPrefs.GetInt("weapon_1_zoom"));
        Assert.Equal(0.4f, get<Image>("zoom_bar").fillAmount, 3);
    }

    [Fact]
    public void a_refused_upgrade_closes_as_a_plain_visit()
    {
        menu();
        // With 0 coins the upgrade is refused and the level stays 1; closing then clears is_zoom
        // and plays the scope blip as after a plain look.
        PlayerPrefs.SetInt("total_coins", 0);
        run("click weapons_btn menu open_weapon_selection", "click upgrade_btn_1 Weapon_Selection upgrade_btn_pressed 1",
            "click zoom_btn upgrade_gun active_on 1", "click zoom_upgrade_btn zoom upgrade_pressed");
        Assert.True(active("not_enough_panel"));
        Assert.Equal(1, PlayerPrefs.GetInt("weapon_1_zoom"));
        run("click overview_btn UI_Camera new_target_is 0");
        Assert.False(inventory.is_zoom);
        Assert.True(get<Animator>("zoom_blip_2").GetBool("scope_up"));
    }

    [Fact]
    public void the_top_level_shows_upgraded_and_the_clip_blips_show_the_level()
    {
        menu();
        // At zoom 3 the price reads UPGRADED and the bar 0.6; clip level 2 shows blips up to 2 and
        // a next price of 20.
        PlayerPrefs.SetInt("weapon_1_zoom", 3);
        PlayerPrefs.SetInt("weapon_1_clipsize", 2);
        run("click weapons_btn menu open_weapon_selection", "click upgrade_btn_1 Weapon_Selection upgrade_btn_pressed 1");
        Assert.Equal("UPGRADED", text("zoom_price"));
        Assert.Equal(0.6f, get<Image>("zoom_bar").fillAmount, 3);
        Assert.True(active("clip_blip_2") && !active("clip_blip_3"));
        Assert.Equal("20", text("clip_level_price"));
    }

    [Fact]
    public void coin_store_labels_tabs_and_unpaid_purchases()
    {
        menu();
        // Opening the coin store from weapon selection hides the gun on show, and OK brings back
        // only that gun.
        run("click weapons_btn menu open_weapon_selection", "click next_weapon_btn Weapon_Selection next_weapon_btn_click",
            "click weapon_coins_btn menu nec_open");
        Assert.False(active("gun_2"));
        Assert.Equal("100", text("pack_1_coins"));
        Assert.Equal("14.99", text("pack_5_price"));
        get<nec_selection>("nec_panel").open_store_panel_no(2);
        Assert.True(active("tab_2") && !active("tab_0"));
        get<nec_selection>("nec_panel").open_store_panel_no(0);
        // With no payment, the five packs and remove-ads each log a refusal: 6 lines, coins stay
        // 10 and ads stay on.
        run("click pack_1_btn nec_panel buy_coins_pack_one", "click pack_2_btn nec_panel buy_coins_pack_two",
            "click pack_3_btn nec_panel buy_coins_pack_three", "click pack_4_btn nec_panel buy_coins_pack_fourth",
            "click pack_5_btn nec_panel buy_coins_pack_fifth", "click store_remove_ads_btn nec_panel remove_adds");
        Assert.Equal(6, Engine.log.Count(l => l.EndsWith("not paid, purchase refused")));
        Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
        Assert.True(purchase_succeeded.should_show_ads);
        run("click store_ok_btn nec_panel ok_pressed");
        Assert.False(active("nec_panel"));
        Assert.True(active("gun_2") && !active("gun_1") && !active("gun_3"));
    }

    [Fact]
    public void the_menu_tutorial_walks_its_prompts_and_saves_its_step()
    {
        menu();
        // The menu tutorial runs on a first launch; each press must show prompt i and hide prompt
        // i - 1, and the last entry splits on ';' into two clicks.
        Assert.True(tutorial_main_menu.is_tut_main_menu_running);
        string[] presses =
        {
            "click stop_video_btn menu stop_video", "click settings_btn menu setting_btn_pressed",
            "click settings_back_btn menu back_of_setting_pressed", "click store_btn menu open_store_panel",
            "click store_back_btn menu back_of_store_panel", "click coins_btn menu nec_open",
            "click store_ok_btn nec_panel ok_pressed", "click weapons_btn menu open_weapon_selection",
            "click upgrade_btn_1 Weapon_Selection upgrade_btn_pressed 1", "click weapon_back_btn Weapon_Selection back_pressed",
            "click play_btn menu play_btn_presssed;click mission_0 menu mission_btn_pressed 0",
        };
        for (int i = 0; i < presses.Length; i++)
        {
            run(presses[i].Split(';'));
            Assert.True(active("tut_prompt_" + i), presses[i]);
            Assert.False(i > 0 && active("tut_prompt_" + (i - 1)), presses[i]);
        }
        // Choosing a level ends the first part at step 2; back in the menu the step is 3 with
        // prompt 11, and the next level choice saves 4.
        run("click level_1 menu level_btn_pressed 1");
        Assert.Equal(2, PlayerPrefs.GetInt("tut_main_menu"));
        Assert.False(active("tut_obj") || tutorial_main_menu.is_tut_main_menu_running);

        run("frames 30");
        load("main_menu");
        Assert.Equal(3, PlayerPrefs.GetInt("tut_main_menu"));
        Assert.True(active("tut_prompt_11"));
        run("click play_btn menu play_btn_presssed", "click mission_0 menu mission_btn_pressed 0", "click level_1 menu level_btn_pressed 1");
        Assert.Equal(4, PlayerPrefs.GetInt("tut_main_menu"));
    }

    [Fact]
    public void links_open_their_addresses_and_share_hands_on_the_store_address()
    {
        menu();
        // Each link opens one address in order; share hands on the rate-us address, and the rate
        // button saves rate_us_pressed.
        run("click rate_btn menu rate_us_btn_pressed", "click more_games_btn menu more_game_pressed",
            "click privacy_btn menu privacy", "click fb_btn menu Fb_open", "click share_btn menu share_game");
        Assert.Equal(new[] { links.rate_us_link, links.more_games_link, links.privacy_link, links.fb_link, links.rate_us_link }, Engine.opened_urls);
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
    }

    [Fact]
    public void menu_extras_rotate_pick_show_prices_and_add_bought_coins()
    {
        menu();
        // exit shows one more-games panel, which is still shown after a frame; a second exit, once
        // the rate panel is hidden, shows a different one.
        run("click exit_btn menu exit");
        GameObject shown = get<more_games>("more_games").games_panels.Single(p => p.activeSelf);
        run("frames 1");
        Assert.True(shown.activeSelf);
        obj("rate_us_panel").SetActive(false);
        run("click exit_btn menu exit");
        Assert.NotEqual(shown, get<more_games>("more_games").games_panels.Single(p => p.activeSelf));

        run("click store_btn menu open_store_panel", "frames 1");
        Assert.Equal("5", text("medic_price"));
        purchase_succeeded billing = get<purchase_succeeded>("ads_obj");
        // set_coins_value adds to the 10 held, giving 110; with ads_bought set, the check turns
        // ads off.
        billing.set_coins_value(100);
        Assert.Equal("110", text("coins_count"));
        PlayerPrefs.SetInt("ads_bought", 1);
        billing.check_should_show_ads();
        Assert.False(purchase_succeeded.should_show_ads);

        // The level's loading screen shows one of the tip texts.
        run("click play_btn menu play_btn_presssed", "click mission_0 menu mission_btn_pressed 0", "click level_1 menu level_btn_pressed 1", "frames 1");
        Assert.Contains(text("tip"), get<show_random_texts>("tip").texts);
    }

    [Fact]
    public void debug_gui_buttons_open_weapon_selection_unless_it_is_flagged()
    {
        // The debug button opens the weapon menu only while weapon_selection.is_weapon_selection
        // is false; a frame runs after each press.
        fresh();
        test_weapon_selection debug = null;
        Engine.build(() =>
        {
            debug = make("debug").AddComponent<test_weapon_selection>();
            debug.weapon_sel_menu = make("weapon_menu");
            debug.weapon_sel_menu.SetActive(false);
        });
        weapon_selection.is_weapon_selection = true;
        Engine.press_gui("select_weapon_selection");
        Engine.frame();
        Assert.False(debug.weapon_sel_menu.activeSelf);
        weapon_selection.is_weapon_selection = false;
        Engine.press_gui("select_weapon_selection");
        Engine.frame();
        Assert.True(debug.weapon_sel_menu.activeSelf);
    }
}
