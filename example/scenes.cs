/*
 * Builds both scenes in code. register hands each builder to Engine under a scene name and a
 * number, and main_menu and level then create GameObjects through small helpers (make, add, at,
 * text, button, children) and fill the scripts' public fields with the objects just made. A field
 * can only take an object made earlier in the same builder, so statement order matters wherever
 * one object refers to another, beyond the orderings the builders' own comments give. Helpers
 * shared by both builders (fade image, ads and share, loading panel, coin store) make a fresh copy
 * in each scene. Many objects start inactive and are reached through the fields that hold them,
 * while buttons carry no field and are found by name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The builders of the two scenes: the objects, tags, names, components and field values that
/// the scripts of each scene look up. No art: sprites and clips are blank placeholders.
/// </summary>
public static class scenes
{
    /// <summary>
    /// The builders are passed as method groups, not called; "main_menu" is the name host.start
    /// loads first.
    /// </summary>
    public static void register()
    {
        Engine.register_scene("main_menu", 0, main_menu);
        Engine.register_scene("1", 1, level);
    }

    /// <summary>
    /// Every object is created here. The tag is set at construction and the parent is attached
    /// before SetActive, so an object made with active false is hidden, together with its children,
    /// from Unity's GameObject.Find and tag lookups until something activates it.
    /// </summary>
    static GameObject make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        // With no parent the object stays a scene root, which is what the tag-looked-up objects
        // such as env and ingamegui rely on.
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component rather than the object, so callers that need the object, for a field
    /// or a parent, go through .gameObject.
    /// </summary>
    static T add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new()
    {
        return make(name, parent, active, tag).AddComponent<T>();
    }

    /// <summary>
    /// Sets the world position, not the local one, and hands the same object back so it can wrap a
    /// make call, as in at(make("road_end"), -15, 0, 40).
    /// </summary>
    static GameObject at(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The Text gets its own child object named by the caller, holding an empty string unless a
    /// value is given.
    /// </summary>
    static Text text(string name, GameObject parent, string value = "")
    {
        Text t = add<Text>(name, parent);
        t.text = value;
        return t;
    }

    /// <summary>
    /// Returns the object, not the Button, because the scripts' fields and arrays hold GameObjects;
    /// its name is the one a click command uses to find it.
    /// </summary>
    static GameObject button(string name, GameObject parent, bool active = true)
    {
        return add<Button>(name, parent, active).gameObject;
    }

    /// <summary>
    /// Each named button is made active under the same parent and stored in no field, so it can
    /// only be reached by name.
    /// </summary>
    static void buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names) button(name, parent);
    }

    /// <summary>
    /// Names run from prefix + 0 and only index 0 starts active; children("tab_", 3, store) gives
    /// tab_0 shown and tab_1 and tab_2 hidden. With animated set, each child also gets an Animator.
    /// </summary>
    static GameObject[] children(string prefix, int count, GameObject parent, bool animated = false)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = make(prefix + i, parent, i == 0);
            if (animated) list[i].AddComponent<Animator>();
        }
        return list;
    }

    /// <summary>
    /// The image starts inactive and fully transparent black, so a fade-in from Fade_Manager_F,
    /// which lerps from the current alpha, rises from 0 to 1.
    /// </summary>
    static GameObject fade_image(GameObject canvas)
    {
        Image fade = add<Image>("Image_of_fade", canvas, false);
        fade.color = new Color(0, 0, 0, 0);
        fade.gameObject.AddComponent<Fade_Manager_F>();
        return fade.gameObject;
    }

    /// <summary>
    /// Both objects are scene roots made in each scene. ads_obj carries ads_and_billing and
    /// purchase_succeeded on one object, and host's click refuses any method it finds on
    /// purchase_succeeded.
    /// </summary>
    static void ads_and_share()
    {
        GameObject ads = make("ads_obj", tag: "ads_obj");
        ads.AddComponent<ads_and_billing>();
        ads.AddComponent<purchase_succeeded>();
        add<Share>("Share");
    }

    /// <summary>
    /// The panel starts inactive with its bar empty, and objs is set to an empty array rather than
    /// left null. The returned script is the handle; callers take its gameObject for their fields.
    /// </summary>
    static loading_text loading(GameObject canvas, string name)
    {
        loading_text l = add<loading_text>(name, canvas, false);
        l.loading_string = text("loading_string", l.gameObject);
        l.percentage_loaded = text("percentage_loaded", l.gameObject);
        l.loading_bar = add<Image>("loading_bar", l.gameObject);
        l.loading_bar.fillAmount = 0;
        l.objs = new GameObject[0];
        return l;
    }

    // The coin store: tab 0 coin packs, tab 1 medic packs, tab 2 air strikes.
    static GameObject coin_store(GameObject canvas, string name, GameObject main_menu_script)
    {
        nec_selection store = add<nec_selection>(name, canvas, false);
        store.main_menu_script = main_menu_script;
        // Three tabs from children, so only tab_0, the coin packs, is shown when the store opens.
        store.panels_ = children("tab_", 3, store.gameObject);
        // Parallel arrays indexed by pack: pack_3 pairs coins_count[2], 600, with buy_prices[2],
        // "3.99".
        store.coins_count = new[] { 100, 250, 600, 1500, 4000 };
        store.buy_prices = new[] { "0.99", "1.99", "3.99", "7.99", "14.99" };
        store.pack_coins_text_fields = new Text[5];
        store.pack_price_text_fields = new Text[5];
        // Object names are 1-based while the arrays are 0-based: i = 0 makes pack_1_coins,
        // pack_1_price and pack_1_btn. Every pack lives on tab_0, and its button is kept in no
        // field.
        for (int i = 0; i < 5; i++)
        {
            store.pack_coins_text_fields[i] = text("pack_" + (i + 1) + "_coins", store.panels_[0]);
            store.pack_price_text_fields[i] = text("pack_" + (i + 1) + "_price", store.panels_[0]);
            button("pack_" + (i + 1) + "_btn", store.panels_[0]);
        }
        // These two sit on the store root, not on a tab, so they stay in place whichever tab is
        // showing.
        buttons(store.gameObject, "store_ok_btn", "store_remove_ads_btn");
        return store.gameObject;
    }

    static void main_menu()
    {
        // The menu's own camera, tagged MainCamera; the level builds a separate one.
        GameObject cam = make("UI_Camera", tag: "MainCamera");
        Camera camera = cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<menu_camera>();
        moveCamera mover = cam.AddComponent<moveCamera>();
        // moveCamera starts disabled. Its four views lie along x at z -10, so view_2 sits at (2,
        // 0, -10).
        mover.enabled = false;
        mover.zooming_position = new Transform[4];
        for (int i = 0; i < 4; i++) mover.zooming_position[i] = at(make("view_" + i), i, 0, -10).transform;

        GameObject canvas = make("Canvas");
        Canvas canvas_component = canvas.AddComponent<Canvas>();
        main_menu_1 menu = add<main_menu_1>("menu");
        menu.cam_obj = camera;
        menu.music_game_object = add<AudioSource>("music_game_object").gameObject;
        // The music starts as soon as the scene is built, before any frame runs.
        menu.music_game_object.GetComponent<AudioSource>().Play();
        menu.Image_of_fade = fade_image(canvas);
        menu.banner_go = make("banner_go", canvas, false);
        ads_and_share();

        GameObject counters = make("counters", canvas);
        // Each label is named after its enum value, as in coins_count. The Text is added after
        // show_values and assigned to its field explicitly.
        foreach (show_values.value_type type in new[] { show_values.value_type.coins, show_values.value_type.medic, show_values.value_type.airstrike, show_values.value_type.rocket })
        {
            show_values label = add<show_values>(type + "_count", counters);
            label.type = type;
            label.text = label.gameObject.AddComponent<Text>();
        }

        menu.main_menu_panel = make("main_menu_panel", canvas);
        // None of these buttons is kept in a field; the menu's panels reach them only by name.
        buttons(menu.main_menu_panel, "play_btn", "settings_btn", "store_btn", "coins_btn", "weapons_btn", "exit_btn", "rate_btn",
            "more_games_btn", "privacy_btn", "fb_btn", "share_btn", "video_btn", "remove_ads_btn");
        button("stop_video_btn", canvas);

        // Tutorial prompts, in the order of the chain.
        tutorial_main_menu tut = add<tutorial_main_menu>("tut_obj", canvas);
        // Every prompt starts hidden under tut_obj, named by index; the fields take them by index
        // in the chain's order.
        GameObject[] prompts = new GameObject[13];
        for (int i = 0; i < prompts.Length; i++) prompts[i] = make("tut_prompt_" + i, tut.gameObject, false);
        tut.setting_panel_tut = prompts[0]; tut.settings_back_tut = prompts[1]; tut.store_panel = prompts[2];
        tut.store_back_btn = prompts[3]; tut.in_app_panel = prompts[4]; tut.in_app_back_btn = prompts[5];
        tut.weapon_panel = prompts[6]; tut.upgrade = prompts[7]; tut.weapon_back_btn = prompts[8];
        tut.mission_panel = prompts[9]; tut.level_one_panel = prompts[10]; tut.level_two_panel = prompts[11];
        menu.tut_obj = tut.gameObject;

        menu.mission_selection_panel = make("mission_selection_panel", canvas, false);
        mission_sel_locking missions = menu.mission_selection_panel.AddComponent<mission_sel_locking>();
        // The unlocked and locked arrays pair up by index, and both objects of each pair start
        // active.
        missions.mission_unlocked = new[] { button("mission_0", menu.mission_selection_panel), button("mission_1", menu.mission_selection_panel) };
        missions.mission_locked = new[] { make("mission_0_locked", menu.mission_selection_panel), make("mission_1_locked", menu.mission_selection_panel) };
        button("mission_back_btn", menu.mission_selection_panel);

        menu.level_selection_panel = make("level_selection_panel", canvas, false);
        level_selection_locking levels = menu.level_selection_panel.AddComponent<level_selection_locking>();
        levels.unlocked_levels = new GameObject[11];
        levels.locked_levels = new GameObject[11];
        // The loop runs from 0 to 10 inclusive, filling all 11 slots. level_0 and level_0_locked
        // start inactive while levels 1 to 10 start active, and every level button gets an
        // Animator.
        for (int i = 0; i <= 10; i++)
        {
            levels.unlocked_levels[i] = button("level_" + i, menu.level_selection_panel, i > 0);
            levels.unlocked_levels[i].AddComponent<Animator>();
            levels.locked_levels[i] = make("level_" + i + "_locked", menu.level_selection_panel, i > 0);
        }
        button("level_back_btn", menu.level_selection_panel);

        GameObject settings = menu.setting_menu_panel = make("setting_menu_panel", canvas, false);
        menu.sound_yes = button("sound_yes", settings);
        // The field names souund_no and musics_yes are the script's own.
        menu.souund_no = button("sound_no", settings);
        menu.musics_yes = button("music_yes", settings);
        menu.music_no = button("music_no", settings);
        // Each icon's Image sits on the same object as its sprite_switch. The two sprites are
        // named off and on, which show prints for an Image's sprite.
        foreach (string icon in new[] { "music_icon", "sound_icon" })
        {
            sprite_switch sw = add<Image>(icon, settings).gameObject.AddComponent<sprite_switch>();
            sw.image_1 = new Sprite { name = "off" };
            sw.image_2 = new Sprite { name = "on" };
        }
        // The slider and sensitivity_value share one object, and the script's field points back at
        // that slider.
        Slider slider = add<Slider>("sensitivity_slider", settings);
        slider.gameObject.AddComponent<sensitivity_value>().sen_slider = slider;
        button("settings_back_btn", settings);

        menu.rate_us_panel = make("rate_us_panel", canvas, false);
        buttons(menu.rate_us_panel, "rate_now_btn", "quit_btn");
        more_games more = add<more_games>("more_games", menu.rate_us_panel);
        // Three game pages, of which only game_0 starts shown.
        more.games_panels = children("game_", 3, more.gameObject);

        // store_penel is the menu script's own field name. Its one medic item costs 5 for 1 item.
        menu.store_penel = make("store_penel", canvas, false);
        purchase_meta medic_item = add<purchase_meta>("medic_item", menu.store_penel);
        medic_item.text_label = text("medic_price", menu.store_penel);
        medic_item.price = 5;
        medic_item.number_of_items = 1;
        button("store_back_btn", menu.store_penel);

        // One panel is shared: weapon_selection and each upgrade category's inventory hold this
        // same object.
        GameObject not_enough = make("not_enough_panel", canvas, false);
        button("not_enough_close_btn", not_enough);

        GameObject weapons = menu.Weapon_Selection = make("Weapon_Selection", canvas, false);
        weapon_selection selection = weapons.AddComponent<weapon_selection>();
        selection.main_script_obj = menu.gameObject;
        selection.main_menu_panel = menu.main_menu_panel;
        selection.tut_obj = tut.gameObject;
        selection.not_enough_coinobj = not_enough;
        selection.guns = new GameObject[4];
        // gun_0 is a bare object with no guns script, which leaves guns 1 to 3 the buyable ones.
        selection.guns[0] = make("gun_0", weapons, false);
        string[] prices = { "0", "0", "5", "40" };
        // Guns 1 to 3 each get locked and unlocked children, both active, under a gun object that
        // starts inactive. A button such as buy_btn_2 therefore can't be found by GameObject.Find
        // until gun_2 is shown. Prices come from prices[i], so gun_3 shows "40".
        for (int i = 1; i <= 3; i++)
        {
            GameObject gun = selection.guns[i] = make("gun_" + i, weapons, false);
            guns g = gun.AddComponent<guns>();
            g.this_weapon_no = i;
            g.locked_obj = make("locked_" + i, gun);
            g.unlocked_obj = make("unlocked_" + i, gun);
            button("buy_btn_" + i, g.locked_obj);
            button("upgrade_btn_" + i, g.unlocked_obj);
            text("price_" + i, gun, prices[i]);
            equip_weapon_buttons equip = gun.AddComponent<equip_weapon_buttons>();
            equip.equip_btn_obj = button("equip_btn_" + i, g.unlocked_obj);
            equip.equiped_btn_obj = make("equipped_" + i, g.unlocked_obj);
        }
        buttons(weapons, "next_weapon_btn", "prev_weapon_btn", "weapon_back_btn", "weapon_next_btn", "weapon_coins_btn");

        menu.nec_panel = coin_store(canvas, "nec_panel", menu.gameObject);
        // Set after coin_store returns, because that helper takes no weapon panel.
        menu.nec_panel.GetComponent<nec_selection>().Weapon_Selection = weapons;

        // The upgrade screen: one category object per upgrade, named as moveCamera finds them.
        GameObject upgrade = make("upgrade_panel", canvas, false);
        // The quad is a hidden scene root, while the sparks are an active child of the canvas.
        weapons_upgrade wu = upgrade.AddComponent<weapons_upgrade>();
        selection.weapons_upgrade_panel = upgrade;
        wu.quad = make("quad", null, false);
        wu.UI_camera = camera;
        wu.sparks_particles = make("sparks", canvas);
        wu.back_btn = button("upgrade_back_btn", upgrade);
        wu.m_canvas = canvas_component;
        wu.weapons_selection_panel = weapons;
        // Tagged weapon and rotating; its four gun models come from children, so only gun_model_0
        // starts shown.
        GameObject weapon = make("weapon", upgrade, tag: "weapon");
        weapon.AddComponent<rotating>();
        wu.guns = children("gun_model_", 4, weapon);
        button("overview_btn", upgrade);
        // Sets are built for models 1 to 3, so gun_model_0 has none.
        for (int gun = 1; gun <= 3; gun++) upgrade_set(wu.guns[gun], gun, not_enough);

        loading_text loading_panel = loading(canvas, "loading_panel");
        menu.loading_panel = loading_panel.gameObject;
        // The tip's Text and show_random_texts share an object inside the loading panel.
        show_random_texts tip = add<Text>("tip", menu.loading_panel).gameObject.AddComponent<show_random_texts>();
        tip.texts = new[] { "Aim for the head.", "Air strikes clear a whole field.", "Upgrade your scope for longer shots." };
    }

    // One gun's upgrade set under its model, so that the lookups by name (moveCamera's "zoom") and
    // by the upgrade_gun tag find the shown gun's set only.
    static void upgrade_set(GameObject model, int gun, GameObject not_enough)
    {
        // Slot 0 of the three arrays stays null and names[0] is empty, so category i uses index i
        // and matches the gun numbers 1 to 3.
        GameObject upgrade_gun = make("upgrade_gun", model, tag: "upgrade_gun");
        buttons_on_off categories = upgrade_gun.AddComponent<buttons_on_off>();
        categories.buttons = new GameObject[4];
        categories.upgrade_buttons = new GameObject[4];
        categories.upgrade_price = new GameObject[4];
        string[] names = { "", "zoom", "stabilizer", "Clip_size" };
        string[] inventory_names = { "", "zoom", "damage", "clipsize" };
        for (int i = 1; i <= 3; i++)
        {
            // Display names and inventory names differ: the stabilizer category stores under
            // "damage" and Clip_size under "clipsize". bar_fill and inventory share the gun
            // number, the inventory name and one bar Image.
            GameObject category = make(names[i], model);
            bar_fill bar = category.AddComponent<bar_fill>();
            bar.weapon_number = gun;
            bar.inventory_name = inventory_names[i];
            bar.bar_image = add<Image>(names[i] + "_bar", category);
            inventory item = category.AddComponent<inventory>();
            item.weapon_number = gun;
            item.inventory_name = inventory_names[i];
            item.bar_image = bar.bar_image;
            // Four prices per category. The upgrade button and price text hang under upgrade_gun,
            // not under the category, so buttons_on_off can list them.
            item.upgrade_prices = new[] { 0, 5, 5, 10 };
            item.upgrade_btn = categories.upgrade_buttons[i] = button(names[i] + "_upgrade_btn", upgrade_gun);
            item.upgrade_price_text = text(names[i] + "_price", upgrade_gun);
            categories.upgrade_price[i] = item.upgrade_price_text.gameObject;
            item.not_enough_coinobj = not_enough;
            // Four animated blips per category, of which only blip_0 starts active.
            item.blips = children(names[i] + "_blip_", 4, category, true);
            categories.buttons[i] = button(names[i] + "_btn", upgrade_gun);
        }
        // The clip level has its own controller, with prices 0, 5, 10 and 20 and blips that carry
        // no Animator.
        clip_size_controller clip = add<clip_size_controller>("clip_level", model);
        clip.weapon_number = gun;
        clip.blips = children("clip_blip_", 4, clip.gameObject);
        clip.upgrade_btn = button("clip_level_upgrade_btn", clip.gameObject);
        clip.upgrade_price_text = text("clip_level_price", clip.gameObject);
        clip.upgrade_prices = new[] { 0, 5, 10, 20 };
    }

    // An enemy soldier as the waves and the air strike find it.
    static GameObject soldier(string name, GameObject parent, float x, float z)
    {
        // Tagged enemy_soldier at height 0. Its attack script starts disabled, and the emission
        // switch sits on the body child with the SkinnedMeshRenderer.
        GameObject s = at(make(name, parent, tag: "enemy_soldier"), x, 0, z);
        s.AddComponent<enemy_damage_controller>();
        s.AddComponent<enemy_movement2>();
        s.AddComponent<enemy_attacking_1>().enabled = false;
        s.AddComponent<start_shooting_script>();
        s.AddComponent<BoxCollider>();
        add<SkinnedMeshRenderer>("body", s).gameObject.AddComponent<off_on_emission>();
        return s;
    }

    static GameObject humvee(string name, GameObject parent, float x, float z)
    {
        // Humvees carry the Enemy tag, not enemy_soldier, and share enemy_damage_controller with
        // the soldiers.
        GameObject h = at(make(name, parent, tag: "Enemy"), x, 0, z);
        h.AddComponent<enemy_damage_controller>();
        h.AddComponent<Humvee_Movement>();
        return h;
    }

    static player_damage_controller rig(string name, string tag, bool active, GameObject hud, GameObject canvas)
    {
        // A scene root with the caller's tag and active state. Its scratches overlay starts hidden
        // on the canvas, and pos_to_shoot_heli is an empty array rather than null.
        player_damage_controller damage = add<player_damage_controller>(name, null, active, tag);
        damage.damage_shower_texture = damage.gameObject.AddComponent<GUITexture>();
        damage.scraths = make("scratches", canvas, false);
        damage.ingame_panel = hud;
        damage.ragdol_player = Engine.prefab(make("ragdoll"));
        damage.pos_to_shoot_heli = new GameObject[0];
        return damage;
    }

    static void level()
    {
        GameObject canvas = make("Canvas");
        // InGameGUI is added before GameManager on purpose. On an active object Unity runs Awake
        // inside AddComponent, and GameManager's Awake takes InGameGUI with GetComponent, which
        // would return null if the order were reversed.
        GameObject gui_obj = make("ingamegui", tag: "ingamegui");
        InGameGUI gui = gui_obj.AddComponent<InGameGUI>();
        gui_obj.AddComponent<GameManager>();
        gui_obj.AddComponent<store>();
        gui_obj.AddComponent<time_controller>();
        // Scene roots found by their tags; the target manager carries no component.
        add<store_item_controller>("store_item_controller", tag: "store_item_controller");
        add<enemy_spawner>("enemy_spawner", tag: "enemy_spawner");
        make("target_manager_for_enemy", tag: "target_manager_for_enemy");
        ads_and_share();

        GameObject hud = gui.in_game_panel = make("in_game_panel", canvas);
        buttons(hud, "pause_btn", "air_strike_btn", "medic_btn", "night_vision_btn", "switch_btn", "rocket_btn");
        gui.shoot = button("fire_btn", hud);
        gui.zoom_btn = button("zoom_btn", hud);
        // but is the Button component of the same zoom object stored in zoom_btn.
        gui.but = gui.zoom_btn.GetComponent<Button>();
        gui.air_strike_count = text("air_strike_count", hud);
        gui.medi_kit_count = text("medic_count", hud);
        gui.health_value_count = text("health_value", hud);
        gui.enemies_killed_count = text("enemies_killed", hud);
        gui.time_remain_text = text("time_remain", hud);
        // time_obj is the object of the countdown text, not a separate object.
        gui.time_obj = gui.time_remain_text.gameObject;
        gui.armour_label = make("armour_label", hud, false);
        gui.armour_value_count = text("armour_value", gui.armour_label);
        gui.health_img = add<Image>("health_bar", hud);
        gui.red_health = add<Image>("red_health", hud);
        gui.blue_health = add<Image>("blue_health", hud);
        gui.rocket_count = text("rocket_count", hud);
        gui.rocket_count_left = make("rocket_count_left", hud);
        gui.out_of_rockets = make("out_of_rockets", hud, false);
        gui.cross = make("cross", hud);
        gui.relaod_text = make("reload_text", hud, false);
        gui.rocket_sprite = new Sprite { name = "rocket" };
        gui.gunner_sprite = new Sprite { name = "gunner" };

        gui.pause_panel = make("pause_panel", canvas, false);
        buttons(gui.pause_panel, "resume_btn", "restart_btn", "home_btn");
        // Unlike the level's other panels, this one starts shown.
        gui.more_game_panal = make("more_game_panal", canvas);
        buttons(gui.more_game_panal, "more_games_btn", "privacy_btn", "fb_btn", "remove_ads_btn");

        GameObject success = gui.level_success_panel = make("level_success_panel", canvas, false);
        gui.game_end_total_coins = text("total_coins", success);
        gui.game_end_enimies_killed_count = text("enemies_killed_total", success);
        gui.game_end_headshot_count = text("headshots", success);
        buttons(success, "next_btn", "double_coins_btn", "share_btn", "success_home_btn", "rate_btn");
        // next_btn_panel starts hidden inside the success panel.
        gui.next_btn_panel = make("next_btn_panel", success, false);
        GameObject fail = gui.level_fail_panel = make("level_fail_panel", canvas, false);
        gui.enemies_killed_level_failed = text("enemies_killed_failed", fail);
        buttons(fail, "buy_btn", "fail_restart_btn", "fail_home_btn");
        gui.rate_us_panel = make("rate_us_panel", canvas, false);
        button("rate_now_btn", gui.rate_us_panel);
        gui.rate_us_check = make("rate_us_check", canvas, false);
        buttons(gui.rate_us_check, "like_yes_btn", "like_no_btn");
        gui.share_us_panel = make("share_us_panel", canvas, false);
        buttons(gui.share_us_panel, "share_now_btn", "share_close_btn");
        gui.share_added_coins = make("share_added_coins", canvas, false);
        button("share_ok_btn", gui.share_added_coins);
        gui.doubled_panel = make("doubled_panel", canvas, false);
        gui.double_coins_text = text("double_coins", gui.doubled_panel);
        button("doubled_ok_btn", gui.doubled_panel);
        gui.not_enough_panel = make("not_enough_panel", canvas, false);
        // Here the store's main_menu_script field takes ingamegui, the level's bookkeeping object.
        gui.store_panel = coin_store(canvas, "store_panel", gui_obj);
        gui.loading_obj = loading(canvas, "loading_obj").gameObject;

        // The level: env with its chunks, towers and the one wave, whose soldiers ride a humvee.
        GameObject env = make("env", tag: "env");
        array_start_pos start = env.AddComponent<array_start_pos>();
        // (0, 0, -5) is also where the Player is placed.
        start.player_start_pos = at(make("player_start_pos", env), 0, 0, -5).transform;
        Wave_manager waves = env.AddComponent<Wave_manager>();
        waves.tower = new[] { Engine.prefab(make("tower")) };
        waves.tower_pos = new Transform[3];
        // Three tower spots at x -20, with z at 0, 10 and 20.
        for (int i = 0; i < 3; i++) waves.tower_pos[i] = at(make("tower_pos_" + i, env), -20, 0, i * 10).transform;
        waves.chunks = new[] { make("chunk_0", env), make("chunk_1", env) };
        // The opening enemies stand in the first chunk's ground as scene roots, as the tutorial's
        // aim takes the root of what it hits.
        soldier("enemy_1", null, -10, 5);
        soldier("enemy_2", null, -10, 10);
        // The prefab soldier is built through soldier() as an active root at the origin before it
        // is passed to Engine.prefab.
        waves.enemy_prefabs = new[] { Engine.prefab(soldier("soldier", null, 0, 0)) };
        waves.humvee_prefab = Engine.prefab(humvee("humvee", null, 0, 0));
        // The wave starts inactive. Its two humvees stand at x -15 and -10, z 30, each heading for
        // road_end at (-15, 0, 40), with a soldier parented to each at the humvee's own position.
        GameObject wave = make("wave_1", null, false);
        Transform road_end = at(make("road_end"), -15, 0, 40).transform;
        for (int i = 0; i < 2; i++)
        {
            GameObject h = humvee("humvee_" + i, wave, -15 + 5 * i, 30);
            h.GetComponent<Humvee_Movement>().target = road_end;
            soldier("wave_soldier_" + i, h, -15 + 5 * i, 30);
        }
        waves.wave = new[] { wave };

        GameObject main_cam = make("Main Camera", tag: "MainCamera");
        Camera camera = main_cam.AddComponent<Camera>();
        main_cam.AddComponent<SmoothCameraWithBumper>();
        // Both vision filters start disabled on the level camera, which night_vision holds.
        main_cam.AddComponent<CameraFilterPack_Oculus_NightVision3>().enabled = false;
        main_cam.AddComponent<ThermalVision>().enabled = false;
        night_vision_effect_on_off night_vision = add<night_vision_effect_on_off>("night_vision");
        night_vision.cam_obj = main_cam;
        gui.night_vision_obj = night_vision.gameObject;

        // Made before the player's rigs, so that its Start has set the tutorial flag when theirs
        // reads it.
        tutorial tut = add<tutorial>("tutorial", canvas, tag: "tutorial");
        // The tutorial's MouseLook is added to the main camera here, and all of its prompts start
        // hidden.
        tut.main_camera = camera;
        tut.mouse_look_script = main_cam.AddComponent<MouseLook>();
        tut.camera_move = make("tut_camera_move", tut.gameObject, false);
        tut.zoom_btn_tut = make("tut_zoom_btn", tut.gameObject, false);
        tut.zoom_slider_tut = make("tut_zoom_slider", tut.gameObject, false);
        tut.aim_to_soldier = make("tut_aim", tut.gameObject, false);
        tut.shoot_btn_tut = make("tut_shoot", tut.gameObject, false);
        tut.airstrike_tut = make("tut_airstrike", tut.gameObject, false);
        tut.medic_tut = make("tut_medic", tut.gameObject, false);

        // The player: the first-person rig at start; the third-person rider once a wave starts.
        player_damage_controller first_person = rig("first_person", "first_person", true, hud, canvas);
        // Outside the rig: on death the rig is hidden before the death sound looks this camera up.
        GameObject fps_camera = make("fps_camera", tag: "first_person_cam");
        // gui keeps this camera and the first-person rig, while the tank rig starts inactive and
        // Untagged.
        gui.fps_camera = fps_camera;
        gui.player_obj = first_person.gameObject;
        player_damage_controller tank = rig("tank", "Untagged", false, hud, canvas);
        tank.is_tank = true;
        tank.tank_prefab = Engine.prefab(make("tank_wreck"));

        // Active from the start: Horse_Riding.Start clears the ride flags, so it has to run before
        // the first Ride_The_Horse.
        GameObject player = at(make("Player", tag: "Player"), 0, 0, -5);
        // Clip events: LeftMount at 1 calls Set_Player_Mount_Position, and LeftDismount calls its
        // Z step at 0.5 and its final step at 1.
        Animator player_anim = player.AddComponent<Animator>();
        player_anim.add_event("LeftMount", 1f, "Set_Player_Mount_Position");
        player_anim.add_event("LeftDismount", 0.5f, "Set_Player_Z_Dismount_Position");
        player_anim.add_event("LeftDismount", 1f, "Set_Player_Dismount_Position");
        player.AddComponent<BoxCollider>();
        player.AddComponent<Horse_Riding>().temp_cam_pos = make("player_cam_pos", player).transform;

        // player_switcher sits on the object named and tagged breath. It holds the Player, both
        // rigs, and this scene's only fade image.
        player_switcher switcher = add<player_switcher>("breath", tag: "breath");
        switcher.player = player;
        switcher.first_person = first_person.gameObject;
        switcher.tank = tank.gameObject;
        switcher.fade_image = fade_image(canvas);

        // at sets the world position, so the mount point lands at (2, 0, -5) whatever its horse
        // parent's position.
        GameObject horse = at(make("Horse_GO", tag: "Horse_GO"), 3, 0, -5);
        horse.AddComponent<Rigidbody>();
        horse.AddComponent<Animator>();
        Horse_RUN run = horse.AddComponent<Horse_RUN>();
        run.temp_cam_pos = make("temp_cam_pos", horse).transform;
        run.horse_dust = add<ParticleSystem>("horse_dust", horse, false).gameObject;
        at(make("Horse_Mount_Position", horse, tag: "Horse_Mount_Position"), 2, 0, -5);
        GameObject markers = make("New_P_Position", tag: "New_P_Position");
        at(make("marker_0", markers), 0, 0, 0);
        // marker_1 and H_Path_Follower share (3, 0, 15).
        at(make("marker_1", markers), 3, 0, 15);
        make("Horse_Path", tag: "Horse_Path");
        at(make("H_Path_Follower", tag: "H_Path_Follower"), 3, 0, 15);
        GameObject glow = at(make("glow_weapon", tag: "glow_weapon"), 8, 0, 15);
        // The pickup carries weapon id 2. Its trigger box is 2 units a side, and its camera point
        // sits half a unit before it on z.
        glow.AddComponent<my_weapon_no>().id = 2;
        BoxCollider pickup = glow.AddComponent<BoxCollider>();
        pickup.isTrigger = true;
        pickup.size = new Vector3(2, 2, 2);
        at(make("weapon_cam_point", glow), 8, 0, 14.5f);

        ingame_music music = add<ingame_music>("ingame_music");
        // Both clips are named objects with no audio, and the source starts on clip1.
        music.clip1 = new AudioClip { name = "battle" };
        music.clip2 = new AudioClip { name = "alarm" };
        music.GetComponent<AudioSource>().clip = music.clip1;
    }
}
