/*
 * Drives whole-level scenarios through the play helpers: each test loads a level, acts through
 * scripted clicks, frame and second steps or direct calls on level components, then checks UI
 * objects, PlayerPrefs values, GameManager statics and the Engine error, log and URL records. The
 * static properties read live state on each access: the InGameGUI on the ingamegui object, the
 * health bar fill and the saved coin total. win marks the waves done and runs one frame so the
 * level can react, and air_strike clicks the strike button and waits the 61 frames that the strike
 * test shows it needs. Extra objects are made inside Engine.build, and fresh is used where a test
 * builds its own objects without the level's GUI.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static play;

public class LevelTests
{
    /// <summary>
    /// Looked up again on every read, so it follows the new GUI after level() or load() replaces
    /// the scene.
    /// </summary>
    static InGameGUI gui { get { return get<InGameGUI>("ingamegui"); } }
    /// <summary>
    /// The health bar fill doubles as the health reading: one hundredth per point, so a hit of 10
    /// takes it from 1 to 0.9.
    /// </summary>
    static float health { get { return get<Image>("health_bar").fillAmount; } }
    /// <summary>
    /// Level tests start holding 10 coins, so payout checks compare against 10 plus the shown
    /// reward.
    /// </summary>
    static int coins { get { return PlayerPrefs.GetInt("total_coins"); } }

    /// <summary>
    /// Passes when the error log is empty or holds only this missing-receiver message, so strikes
    /// and waves that send new_wave_gen with nothing to receive it do not fail a test.
    /// </summary>
    static void only_missing_receivers_logged()
    {
        Assert.All(Engine.errors, e => Assert.Equal("SendMessage new_wave_gen has no receiver!", e));
    }

    static void air_strike()
    {
        // The strike needs more than 30 frames to land, as the dedicated strike test shows, so 61
        // frames covers it.
        run("click air_strike_btn ingamegui air_strike_pressed", "frames 61");
    }

    static void win()
    {
        // The frame after setting the flag lets the level act on it, so the caller can check the
        // win results straight away.
        GameManager.waves_completed = true;
        Engine.frame();
    }

    [Fact]
    public void level_start_shows_full_health_items_music_and_time()
    {
        level();
        Assert.Equal(1f, health);
        Assert.False(active("armour_label"));
        Assert.Equal(new[] { "1", "1" }, new[] { text("air_strike_count"), text("medic_count") });
        Assert.True(get<AudioSource>("ingame_music").isPlaying);
        // 1.1 s after the start the clock reads 01:29, so it counts down from about a minute and a
        // half.
        seconds(1.1f);
        Assert.Equal("01:29", text("time_remain"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void pause_stops_time_resume_restarts_it_and_next_opens_level_selection()
    {
        level();
        // Pausing stops time and sets Mode 1, and an ad request line is logged; resuming restores
        // a time scale of 1 and Mode 0.
        run("click pause_btn ingamegui paused_btn_pressed");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, gui.Mode);
        Assert.True(active("pause_panel") && active("more_game_panal"));
        Assert.Contains(Engine.log, l => l.StartsWith("ads:"));
        run("click resume_btn ingamegui resume_pressed");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, gui.Mode);
        Assert.False(active("pause_panel"));

        // After resuming, a win followed by next raises level_no to 2 and returns to the main_menu
        // scene with level selection open; the 30 frames let the scene switch finish.
        win();
        run("click next_btn ingamegui next_button_pressed", "frames 30");
        Assert.Equal(2, GameManager.level_no);
        Assert.Equal("main_menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(active("level_selection_panel"));
    }

    [Fact]
    public void home_goes_back_to_the_menu()
    {
        level();
        // Home from the pause panel leaves the time scale back at 1 in the menu, and
        // GameManager1.ingame stays true.
        run("click pause_btn ingamegui paused_btn_pressed", "click home_btn ingamegui home_btn_pressed", "frames 30");
        Assert.True(active("main_menu_panel"));
        Assert.True(GameManager1.ingame);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void time_up_sets_enemies_attacking_alerts_civilians_and_loses_the_level()
    {
        level();
        receiver civilian = null;
        // A tagged civilian with a recording receiver shows which messages civilians get and when
        // they get them.
        Engine.build(() => civilian = make("civilian", tag: "public").AddComponent<receiver>());
        // Taking 86.6 s off leaves a little over 3 s, so the 3.5 s wait passes the deadline:
        // enemies switch from moving to attacking, and the civilian hears fire_has_been_called
        // only after the following 2.1 s.
        get<time_controller>("ingamegui").add_time(-86.6f);
        Assert.Equal("00:03", text("time_remain"));
        seconds(3.5f);
        Assert.False(get<enemy_movement2>("enemy_1").enabled);
        Assert.True(get<enemy_attacking_1>("enemy_1").enabled);
        Assert.Empty(civilian.got);
        seconds(2.1f);
        Assert.Equal(new[] { "fire_has_been_called" }, civilian.got);
        // The fail panel is still hidden 5.6 s into the wait and shows within the next 10 s.
        Assert.False(active("level_fail_panel"));
        seconds(10f);
        Assert.True(active("level_fail_panel"));

        // Without the level's GUI the clock still runs out, at the deadline that add_time moved.
        fresh();
        time_controller clock = null;
        Engine.build(() =>
        {
            // total_time 2 plus the 1 added below puts the deadline at 3 s: 2.5 s is before it and
            // 3.1 s is after it.
            make("env", tag: "env").AddComponent<array_start_pos>().total_time = 2;
            GameObject soldier = make("soldier", tag: "enemy_soldier");
            soldier.AddComponent<enemy_movement2>();
            soldier.AddComponent<enemy_attacking_1>().enabled = false;
            clock = make("clock").AddComponent<time_controller>();
        });
        Engine.frame();
        clock.add_time(1);
        seconds(2.5f);
        Assert.False(get<enemy_attacking_1>("soldier").enabled);
        seconds(0.6f);
        Assert.True(get<enemy_attacking_1>("soldier").enabled);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void hits_land_outside_the_invulnerable_window_and_100_damage_fails_the_level()
    {
        level(3);
        // Each hit that lands moves the bar by damage / 100: the 10 gives 0.9, the 12 gives 0.78
        // and the later 5 gives 0.73.
        player_damage_controller player = get<player_damage_controller>("first_person");
        player.make_damage(10);
        Assert.Equal(0.9f, health, 3);
        // Arrives straight after the 10, inside the invulnerable window, so the bar does not move.
        player.make_damage(5);
        Assert.Equal(0.9f, health, 3);
        seconds(0.6f);
        player.make_damage(12);
        Assert.Equal(0.78f, health, 3);
        // The 12 restarts the window: the end of the first one no longer lets a small hit in.
        seconds(0.6f);
        player.make_damage(5);
        Assert.Equal(0.78f, health, 3);
        seconds(0.6f);
        player.make_damage(5);
        Assert.Equal(0.73f, health, 3);
        Assert.False(active("level_fail_panel"));
        // 80 more would take health below zero; the bar stops at 0 and the level fails within the
        // same call, with no frame in between.
        player.make_damage(80);
        Assert.Equal(0f, health);
        Assert.True(active("level_fail_panel"));
    }

    [Fact]
    public void armour_shows_above_100_and_the_medic_kit_heals_or_opens_its_store_tab()
    {
        level(3);
        // A negative change raises health above 100; the excess of 30 shows as armour while the
        // bar stays full.
        gui.health_changes(-30);
        Assert.True(active("armour_label"));
        Assert.Equal("30", text("armour_value"));
        Assert.Equal(1f, health);

        // From 130, 40 damage leaves 90; the medic kit refills the bar and uses up the only kit.
        get<player_damage_controller>("first_person").make_damage(40);
        run("click medic_btn ingamegui medi_kit_pressed");
        Assert.Equal(1f, health);
        Assert.Equal("0", text("medic_count"));
        // With no kits left the same button opens the store on tab_1, and its OK returns to the
        // in-game panel.
        run("click medic_btn ingamegui medi_kit_pressed");
        Assert.True(active("store_panel") && active("tab_1") && !active("tab_0"));
        run("click store_ok_btn store_panel ok_pressed");
        Assert.True(!active("store_panel") && active("in_game_panel"));
    }

    [Fact]
    public void kill_the_player_drops_a_ragdoll_at_the_start_and_fails_the_level()
    {
        level(3);
        // The damage overlay is optional: a rig without one pauses and dies the same.
        get<player_damage_controller>("first_person").damage_shower_texture = null;
        // The kill comes after a pause and resume and with no overlay, and it must still log no
        // exception.
        run("click pause_btn ingamegui paused_btn_pressed", "frames 1", "click resume_btn ingamegui resume_pressed");
        get<player_damage_controller>("first_person").kill_the_player();
        Assert.True(active("scratches") && !active("in_game_panel"));
        // 0.3 s after the kill the spawned ragdoll stands at player_start_pos; the fail panel
        // follows between 0.3 s and 1.6 s after the kill.
        seconds(0.3f);
        Assert.Equal(obj("player_start_pos").transform.position, obj("ragdoll(Clone)").transform.position);
        Assert.False(active("level_fail_panel"));
        seconds(1.3f);
        Assert.True(active("level_fail_panel"));
        Assert.DoesNotContain(Engine.errors, e => e.Contains("Exception"));
    }

    [Fact]
    public void an_air_strike_kills_the_enemies_after_a_second_and_then_opens_its_store_tab()
    {
        level();
        // 30 frames are too few for the strike to land; 31 more kill both enemies and use the
        // single strike, both on screen and in PlayerPrefs.
        run("click air_strike_btn ingamegui air_strike_pressed", "frames 30");
        Assert.True(active("enemy_1"));
        run("frames 31");
        Assert.False(active("enemy_1") || active("enemy_2"));
        Assert.Equal(2, GameManager.soldier_killed);
        Assert.Equal("0", text("air_strike_count"));
        Assert.Equal(0, PlayerPrefs.GetInt("air_strike_count"));
        // Pressing with no strikes left opens the store on tab_2 instead.
        run("click air_strike_btn ingamegui air_strike_pressed");
        Assert.True(active("store_panel") && active("tab_2") && !active("tab_0"));
        only_missing_receivers_logged();
    }

    [Fact]
    public void custom_airstrike_fades_and_hides_the_hud_and_the_player()
    {
        level();
        // custom_airstrike acts at once, with no frame: HUD and first-person rig hide and the fade
        // image shows.
        run("click air_strike_btn ingamegui custom_airstrike");
        Assert.False(active("in_game_panel") || active("first_person"));
        Assert.True(active("Image_of_fade"));
    }

    [Fact]
    public void a_first_win_of_the_highest_level_pays_double_and_unlocks_the_next()
    {
        level();
        // The win pays 100, 120 or 140 coins on top of the 10 held and raises levels_unlocked to
        // 2; only soldier_killed shows as the kill total, while the humvee and heli counts do not
        // add to it.
        GameManager.soldier_killed = 10;
        GameManager.humvee_destroyed = 2;
        GameManager.heli_destroyed = 1;
        win();
        int shown = int.Parse(text("total_coins"));
        Assert.Contains(shown, new[] { 100, 120, 140 });
        Assert.Equal(10 + shown, coins);
        Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal("10", text("enemies_killed_total"));
        Assert.Equal("0", text("headshots"));
        Assert.False(active("env") || active("first_person"));
        // About a second after the win, Mode becomes 2.
        seconds(1.1f);
        Assert.Equal(2, gui.Mode);
    }

    [Fact]
    public void a_replay_pays_a_small_random_reward_and_unlocks_nothing()
    {
        level(2);
        // With 5 levels unlocked, winning level 2 is a replay: the reward is 5 to 19 coins and
        // levels_unlocked stays at 5.
        PlayerPrefs.SetInt("levels_unlocked", 5);
        GameManager.soldier_killed = 10;
        win();
        Assert.InRange(int.Parse(text("total_coins")), 5, 19);
        Assert.InRange(coins - 10, 5, 19);
        Assert.Equal(5, PlayerPrefs.GetInt("levels_unlocked"));
    }

    [Fact]
    public void the_reward_video_doubles_and_a_share_adds_100()
    {
        level();
        GameManager.soldier_killed = 4;
        win();
        int shown = int.Parse(text("total_coins"));
        // The video pays the shown reward once more, so coins reach 10 + 2 × shown; share then
        // adds a flat 100, sets share_us_propmt and opens the rate-us address.
        run("click double_coins_btn ingamegui reward_video_add_coins");
        Assert.Equal(10 + 2 * shown, coins);
        Assert.Equal((2 * shown).ToString(), text("double_coins"));
        Assert.True(active("doubled_panel"));
        run("click share_btn ingamegui share_game");
        Assert.Equal(110 + 2 * shown, coins);
        Assert.Equal((2 * shown + 100).ToString(), text("total_coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("share_us_propmt"));
        Assert.Equal(new[] { links.rate_us_link }, Engine.opened_urls);
    }

    [Fact]
    public void prompts_ask_for_a_like_then_a_rating_then_a_share_every_third_time()
    {
        level(2);
        // An empty like_game value makes the success screen ask for a like first, and yes swaps it
        // for the rating panel.
        PlayerPrefs.SetString("like_game", "");
        gui.success_effect_completed();
        Assert.True(active("rate_us_check"));
        run("click like_yes_btn ingamegui rate_us_check_pref_yes");
        Assert.True(active("rate_us_panel") && !active("rate_us_check"));
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        // With a rating given and the iterator at 2, the next check shows the share panel, and the
        // check after it hides it again.
        InGameGUI.rate_us_iterator = 2;
        gui.check_is_heyzap_avail();
        Assert.True(active("share_us_panel") && !active("rate_us_panel"));
        gui.check_is_heyzap_avail();
        Assert.False(active("share_us_panel"));
    }

    [Fact]
    public void a_lost_level_offers_the_store_returns_to_the_fail_panel_and_opens_links()
    {
        level();
        GameManager.soldier_killed = 3;
        // Calling game_lost_called directly shows the fail panel with the 3 kills counted.
        get<GameManager>("ingamegui").game_lost_called();
        Assert.True(active("level_fail_panel"));
        Assert.Equal("3", text("enemies_killed_failed"));
        // The store opened from the fail panel returns to the fail panel on OK, not to the in-game
        // panel.
        run("click buy_btn ingamegui buy_button_pressed");
        Assert.True(active("store_panel") && !active("level_fail_panel"));
        run("click store_ok_btn store_panel ok_pressed");
        Assert.True(active("level_fail_panel") && !active("store_panel"));
        run("click buy_btn ingamegui coins_add_pressed");
        Assert.True(active("not_enough_panel"));
        // Each link handler opens one address, and they are recorded in call order.
        run("click buy_btn ingamegui fb_pressed", "click buy_btn ingamegui open_privacy_link",
            "click buy_btn ingamegui open_more_games", "click buy_btn ingamegui rate_us_pressed");
        Assert.Equal(new[] { links.fb_link, links.privacy_link, links.more_games_link1, links.rate_us_link }, Engine.opened_urls);
    }

    [Fact]
    public void clearing_the_opening_enemies_releases_the_wave_and_clearing_it_wins()
    {
        level();
        // Before the strike there is one tower copy and chunk_1 is hidden.
        Assert.Equal(1, count("tower(Clone)"));
        Assert.False(active("chunk_1"));
        // humvee_0 carries a second rider, and both move over to its replacement.
        GameObject rider = obj("wave_soldier_0");
        ((GameObject)Object.Instantiate(rider, rider.transform.position, rider.transform.rotation)).transform.parent = obj("humvee_0").transform;
        // Clearing the opening enemies releases wave_1 on chunk_1 and hands control from
        // first_person to the Player rig.
        air_strike();
        Assert.True(active("wave_1") && active("chunk_1"));
        Assert.True(active("Player") && !active("first_person"));
        Assert.False(active("humvee_0") || active("wave_soldier_0"));
        // humvee_0 and its rider are replaced: three soldiers, the two riders among them, now sit
        // on humvee(Clone) copies, and every Enemy-tagged humvee drives toward road_end.
        GameObject[] soldiers = GameObject.FindGameObjectsWithTag("enemy_soldier");
        Assert.Equal(3, soldiers.Length);
        Assert.All(soldiers, s => Assert.Equal("humvee(Clone)", s.transform.parent.gameObject.name));
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), h => Assert.Equal(obj("road_end").transform, h.GetComponent<Humvee_Movement>().target));

        // One soldier shot, the other's humvee shot with its rider on board.
        soldiers[0].SendMessage("damage_is", 100f);
        Engine.frame();
        soldiers[2].SendMessage("damage_is", 100f);
        Engine.frame();
        // Two of the three soldiers down leaves the wave open.
        Assert.False(GameManager.waves_completed);
        // Destroying the humvee also kills its rider and completes the waves within the same call;
        // the next frame shows the success panel. The kill total is 5: 2 from the strike, 2 shot,
        // 1 rider.
        soldiers[1].transform.parent.gameObject.SendMessage("damage_is", 100f);
        Assert.True(GameManager.waves_completed);
        Engine.frame();
        Assert.True(active("level_success_panel"));
        Assert.Equal(5, GameManager.soldier_killed);
        Assert.Equal(1, GameManager.humvee_destroyed);
        only_missing_receivers_logged();
    }

    [Fact]
    public void a_tank_keeps_its_view_shown_waves_count_and_the_previous_chunk_goes()
    {
        level();
        // With tank_action_started set, showing the enemy and then enabling the next wave
        // completes the waves directly.
        player_switcher.tank_action_started = true;
        Wave_manager waves = get<Wave_manager>("env");
        waves.show_enemy();
        Assert.True(active("wave_1"));
        waves.enable_next_wave();
        Assert.True(GameManager.waves_completed);

        // A new level with the tank flag: after the strike the first-person rig stays active and
        // value_to_move is 0.1, and chunk_0 goes only when disable_previous_chunk is sent.
        level();
        player_switcher.tank_action_started = true;
        air_strike();
        Assert.Equal(0.1f, RTCTankController.value_to_move);
        Assert.True(active("first_person"));
        obj("env").SendMessage("disable_previous_chunk");
        Assert.False(active("chunk_0"));
        Assert.True(active("chunk_1"));
    }

    [Fact]
    public void the_player_rides_the_horse_to_the_marker_and_runs_to_the_glowing_weapon()
    {
        level();
        // Read before the strike, because the first-person rig ends at this spot after the ride.
        Vector3 pickup = obj("weapon_cam_point").transform.position;
        air_strike();
        Animator rider = get<Animator>("Player");
        // 2.5 s after the strike the rider has run and mounted, Horse_GO is parented to Player,
        // the dust plays and the camera follows temp_cam_pos.
        seconds(2.5f);
        Assert.Equal(new[] { "run", "LeftMount" }, rider.triggers);
        Assert.Equal(obj("Player").transform, obj("Horse_GO").transform.parent);
        Assert.True(get<ParticleSystem>("horse_dust").isPlaying);
        Assert.Equal(obj("temp_cam_pos").transform, get<SmoothCameraWithBumper>("Main Camera").target);
        // 7 s later the horse has galloped, stopped and been frozen, the rider has dismounted, and
        // first_person takes over at the pickup point; 1.1 s more removes the weapon glow.
        seconds(7f);
        Assert.Equal(new[] { "gallop", "idle" }, get<Animator>("Horse_GO").triggers);
        Assert.Contains("LeftDismount", rider.triggers);
        Assert.Equal(RigidbodyConstraints.FreezeAll, get<Rigidbody>("Horse_GO").constraints);
        Assert.False(active("Player") || active("chunk_0"));
        Assert.True(active("first_person"));
        Assert.Equal(pickup, obj("first_person").transform.position);
        seconds(1.1f);
        Assert.False(active("glow_weapon"));
        only_missing_receivers_logged();
    }

    static GameObject shot(string name, GameObject target, float damage, GameObject spark)
    {
        // Builds a bullet aimed at where the target stands at build time, carrying the damage and
        // the spark prefab.
        player_bullet_mover bullet = null;
        Engine.build(() =>
        {
            bullet = make(name).AddComponent<player_bullet_mover>();
            bullet.target = target.transform.position;
            bullet.target_object = target;
            bullet.damage_is = damage;
            bullet.metal_effect_prefab = spark;
        });
        return bullet.gameObject;
    }

    [Fact]
    public void bullets_hurt_by_tag_and_a_helicopter_takes_a_killing_hit_with_a_spark()
    {
        level();
        GameObject spark = Engine.prefab(make("spark"));
        GameObject heli = null;
        // The helicopter is tagged metal; a 10-damage bullet is enough to destroy it and leaves a
        // spark copy behind.
        Engine.build(() => heli = make("heli", tag: "metal", y: 10, z: 50).AddComponent<heli_controller>().gameObject);
        GameObject enemy = obj("enemy_1");
        shot("bullet_1", enemy, 60, spark);
        // 60 of 100 health leaves 40, and the bullet is gone within 10 frames.
        Engine.frames(10);
        Assert.Equal(40f, enemy.GetComponent<enemy_damage_controller>().health);
        Assert.False(active("bullet_1"));
        shot("bullet_2", enemy, 60, spark);
        shot("bullet_3", heli, 10, spark);
        Engine.frames(10);
        // The second 60 finishes the soldier, counted once in soldier_killed; both destroyed
        // objects compare equal to null.
        Assert.True(enemy == null && heli == null);
        Assert.Equal(1, GameManager.soldier_killed);
        Assert.Equal(1, GameManager.heli_destroyed);
        Assert.True(active("spark(Clone)"));
    }

    static enemy_damage_controller target(string name, float x, float z)
    {
        // An enemy_soldier with 100 health and its tower attack off, so a test can see the damage
        // and whether a blast sets it attacking.
        GameObject s = make(name, tag: "enemy_soldier", x: x, z: z);
        s.AddComponent<start_shooting_script>();
        s.AddComponent<enemy_attacking_tower>().enabled = false;
        return s.AddComponent<enemy_damage_controller>();
    }

    [Fact]
    public void a_homing_missile_kills_what_it_hits_and_a_rocket_blast_hurts_by_distance()
    {
        level();
        my_missile missile = null;
        rocket_damage_controller blast = null;
        enemy_damage_controller near = null, far = null;
        Engine.build(() =>
        {
            // Starts at (-10, 0, -5) aimed at enemy_1; within 20 frames both are gone and the
            // smoke emission is cut to 0.
            missile = make("missile", x: -10, z: -5).AddComponent<my_missile>();
            missile.gameObject.AddComponent<Rigidbody>();
            missile.gameObject.AddComponent<BoxCollider>();
            missile.SmokePrefab = missile.gameObject.AddComponent<ParticleSystem>();
            missile.target = obj("enemy_1").transform.position;
            blast = make("blast").AddComponent<rocket_damage_controller>();
            blast.explosion = Engine.prefab(make("explosion"));
            blast.min_explode_distance = 6;
            near = target("near", 30, 2);
            far = target("far", 30, 10);
        });
        Engine.frames(20);
        Assert.False(active("enemy_1") || active("missile"));
        Assert.Equal(0f, missile.SmokePrefab.emissionRate);
        // Blast at x 30 with min_explode_distance 6: near, 2 away, dies; far, 10 away, loses 50.
        blast.rocket_hit(make("hit", x: 30).transform);
        Engine.frames(2);
        Assert.True(near == null);
        Assert.Equal(50f, far.health);
        Assert.True(active("explosion(Clone)"));
    }

    [Fact]
    public void a_thrown_shell_arcs_to_the_grenade_point_and_blasts_in_three_dimensions()
    {
        level();
        enemy_damage_controller near = null, behind = null, far = null;
        zombie_boss_throw shell = null;
        Engine.build(() =>
        {
            // Grenade point at (20, 0, 20): near is 3 away and dies, behind is 7 away and loses
            // half, far is 20 away and keeps 100 but starts attacking the tower.
            make("grenades", tag: "gernadeManager").AddComponent<gernade>().gernade_hit_pos = make("hit_point", x: 20, z: 20).transform;
            near = target("near", 20, 23);
            behind = target("behind", 20, 27);
            far = target("far", 20, 40);
            shell = make("shell", x: 20).AddComponent<zombie_boss_throw>();
            shell.explosion = Engine.prefab(make("explosion"));
        });
        // 50 frames in, the shell is still above 1.9 high, so it arcs; 60 more frames end the
        // flight and remove it.
        Engine.frames(50);
        Assert.True(shell.transform.position.y > 1.9f);
        Engine.frames(60);
        Assert.True(near == null && shell == null);
        Assert.Equal(50f, behind.health);
        Assert.Equal(100f, far.health);
        Assert.True(far.GetComponent<enemy_attacking_tower>().enabled);
    }

    [Fact]
    public void rocket_counts_and_the_saved_rockets_only_go_down()
    {
        level();
        // update_rocket_value shows the count and hides out_of_rockets, which rocket_finished
        // shows.
        gui.update_rocket_value(3);
        Assert.Equal("3", text("rocket_count"));
        gui.rocket_finished();
        Assert.True(active("out_of_rockets"));
        gui.update_rocket_value(2);
        Assert.False(active("out_of_rockets"));

        // check_for_rockets saves the remaining count only when it is lower: 8 over a saved 5
        // keeps 5, 3 over 5 saves 3.
        PlayerPrefs.SetInt("saved_missiles", 5);
        gui.rocket_remaining = 8;
        gui.check_for_rockets();
        Assert.Equal(5, PlayerPrefs.GetInt("saved_missiles"));
        gui.rocket_remaining = 3;
        gui.check_for_rockets();
        Assert.Equal(3, PlayerPrefs.GetInt("saved_missiles"));

        // With rocket_count 2 and the store values recalculated, rocket_used leaves 1.
        PlayerPrefs.SetInt("rocket_count", 2);
        get<store_item_controller>("store_item_controller").calculate_variable_values();
        gui.rocket_used();
        Assert.Equal(1, PlayerPrefs.GetInt("rocket_count"));
    }

    [Fact]
    public void night_vision_toggles_enemy_glow_and_the_camera_filters()
    {
        level();
        night_vision_effect_on_off night_vision = get<night_vision_effect_on_off>("night_vision");
        Material body = obj("enemy_1").GetComponentInChildren<SkinnedMeshRenderer>().material;
        Assert.False(body.IsKeywordEnabled("_EMISSION"));
        // Each toggle flips the enemy emission and the night-vision filter; turning it off also
        // disables a ThermalVision enabled elsewhere.
        night_vision.night_vision_on_off();
        Assert.True(body.IsKeywordEnabled("_EMISSION"));
        Assert.True(get<CameraFilterPack_Oculus_NightVision3>("Main Camera").enabled);
        get<ThermalVision>("Main Camera").enabled = true;
        night_vision.night_vision_on_off();
        Assert.False(body.IsKeywordEnabled("_EMISSION"));
        Assert.False(get<CameraFilterPack_Oculus_NightVision3>("Main Camera").enabled || get<ThermalVision>("Main Camera").enabled);
        night_vision.night_vision_on_off();
        // makeit_off clears the static flag but leaves the enemy emission on.
        night_vision.makeit_off();
        Assert.False(night_vision_effect_on_off.night_vision_effect);
        Assert.True(body.IsKeywordEnabled("_EMISSION"));
    }

    [Fact]
    public void the_level_tutorial_steps_through_its_prompts_and_freezes_the_soldier_aimed_at()
    {
        // Starting at tut 0 moves the step to 1; each completed prompt adds one, reaching 4 at the
        // aim prompt.
        level(1, tut: 0);
        tutorial tut = get<tutorial>("tutorial");
        Assert.Equal(1, PlayerPrefs.GetInt("tut"));
        tut.camera_move_tut();
        Assert.True(active("tut_camera_move"));
        tut.camera_move_tut_complete();
        tut.zoom_btn_tut_complete();
        tut.zoom_slider_tut_complete();
        Assert.Equal(4, PlayerPrefs.GetInt("tut"));
        Assert.True(active("tut_aim") && !active("tut_zoom_slider"));
        // The camera at the origin turns 63.4 degrees left, onto the soldier at (-10, 0, 5).
        run("touch -634 0");
        // 0.6 s of aiming at enemy_1 freezes that soldier only, stops mouse look and moves to step
        // 5; the shoot prompt then ends the tutorial at 6.
        seconds(0.6f);
        Assert.False(get<enemy_movement2>("enemy_1").enabled);
        Assert.True(get<enemy_movement2>("enemy_2").enabled);
        Assert.Equal(5, PlayerPrefs.GetInt("tut"));
        Assert.False(get<MouseLook>("Main Camera").enabled);
        tut.shoot_btn_complte();
        Assert.Equal(6, PlayerPrefs.GetInt("tut"));
        Assert.False(active("tutorial"));

        // Reloading level 1 continues at step 7; the air-strike prompts and a medic press bring it
        // to 9 and hide the tutorial.
        load("1");
        Assert.Equal(7, PlayerPrefs.GetInt("tut"));
        get<tutorial>("tutorial").airstirke_tut();
        get<tutorial>("tutorial").airstrike_tut_complete();
        run("click medic_btn ingamegui medi_kit_pressed");
        Assert.Equal(9, PlayerPrefs.GetInt("tut"));
        Assert.False(active("tutorial"));
    }

    [Fact]
    public void the_level_1_tutorial_spares_the_player_and_level_2_starts_hurt()
    {
        level(1, tut: 0);
        // At tut 0 in level 1 the player takes no damage; level 2 at tut 6 starts with a bar of
        // 0.7.
        get<player_damage_controller>("first_person").make_damage(50);
        Assert.Equal(1f, health);
        level(2, tut: 6);
        Assert.Equal(0.7f, health, 3);
    }

    [Fact]
    public void the_music_swaps_to_the_alarm_once()
    {
        level();
        AudioSource source = get<AudioSource>("ingame_music");
        Assert.Equal("battle", source.clip.name);
        // The first change plays the alarm clip and sets is_alarm; with the flag set, a second
        // call keeps the battle clip that was put back by hand.
        get<ingame_music>("ingame_music").change_music();
        Assert.Equal("alarm", source.clip.name);
        Assert.True(source.isPlaying && ingame_music.is_alarm);
        source.clip = get<ingame_music>("ingame_music").clip1;
        get<ingame_music>("ingame_music").change_music();
        Assert.Equal("battle", source.clip.name);
    }
}
