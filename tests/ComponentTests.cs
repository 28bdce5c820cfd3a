using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;
using Xunit;
using static play;

public class ComponentTests
{
    // A walker on a route of points 3 units apart along +z, with the switcher it hands over to.
    static SmoothPlayerMovement_FN walk(System.Action<speed_giver[]> flags, int points = 4)
    {
        // Assigned inside the build callback and returned after it, so callers get the walker
        // component that the built scene uses.
        SmoothPlayerMovement_FN walker = null;
        fresh();
        Engine.build(() =>
        {
            // The container is the route's first point on the way back, so it carries flags too.
            GameObject route = make("route", tag: "heli_spawn_pos");
            route.AddComponent<speed_giver>();
            speed_giver[] list = new speed_giver[points];
            // Point i sits at z = 3 * (i + 1), so the default four points are at z 3, 6, 9 and 12,
            // all parented under the route.
            for (int i = 0; i < points; i++) list[i] = make("point_" + i, route, z: 3 * (i + 1)).AddComponent<speed_giver>();
            // Runs after the points exist and before the walker is made. Callers can therefore set
            // flags, move points and add extra objects such as a horse, a victim or an env
            // receiver in the same build.
            flags(list);
            GameObject w = make("walker", tag: "Player");
            w.AddComponent<Animator>();
            w.AddComponent<vThirdPersonInput>();
            w.AddComponent<HorseRide>().enabled = false;
            w.AddComponent<BoxCollider>();
            make("guide", w, "horse_guide");
            walker = w.AddComponent<SmoothPlayerMovement_FN>();

            // first_person and tank start inactive, so a handover shows as one of them becoming
            // active while the walker is deactivated.
            player_switcher switcher = make("breath", tag: "breath").AddComponent<player_switcher>();
            switcher.player = w;
            switcher.first_person = make("first_person");
            switcher.first_person.SetActive(false);
            switcher.tank = make("tank");
            switcher.tank.SetActive(false);
            switcher.fade_image = make("fade");
            // The fade image starts fully transparent (alpha 0), so a later alpha of 1 shows that
            // a fade ran.
            switcher.fade_image.AddComponent<Image>().color = new Color(0, 0, 0, 0);
            switcher.fade_image.AddComponent<Fade_Manager_F>();
        });
        // One frame runs before returning, so each test's timing starts after that first frame.
        Engine.frame();
        return walker;
    }

    [Fact]
    public void the_walker_mounts_rides_and_dismounts_the_horse_then_hands_over_at_an_action_point()
    {
        GameObject horse = null;
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // Point 1 (z 6) is a horse point, and the horse at x 1, z 8 is near it. Points 2 and 3
            // are moved to z 20 and 23, so the ride to the demount point covers 14 units.
            p[1].is_horse_point = true;
            p[2].is_horse_demount_point = true;
            p[3].is_action_point = true;
            p[2].transform.position = new Vector3(0, 0, 20);
            p[3].transform.position = new Vector3(0, 0, 23);
            horse = make("horse", tag: "horse", x: 1, z: 8);
            horse.AddComponent<Animator>();
            horse.AddComponent<HorseManager>();
            make("mount", horse, "horse_mount_point", 1, 0, 8);
            make("dust", horse, "horse_dust").AddComponent<ParticleSystem>();
        });
        // Timeline: the walker is mounting at 1.8 s and riding at speed 7 beside a running, dusty
        // horse at 3.9 s. At 5.9 s the horse has stopped and the walker has dismounted. At 10.9 s
        // the horse is gone and control has passed to first person.
        seconds(1.8f);
        Assert.True(walker.GetComponent<Animator>().GetBool("is_mounting_horse"));
        seconds(2.1f);
        Assert.Equal(7f, walker.speed);
        Assert.True(horse.GetComponent<Animator>().GetBool("horse_run"));
        Assert.True(horse.GetComponentInChildren<ParticleSystem>().isPlaying);
        seconds(2f);
        Assert.False(horse.GetComponent<Animator>().GetBool("horse_run"));
        Assert.False(walker.GetComponent<Animator>().GetBool("is_mounting_horse"));
        seconds(5f);
        Assert.True(horse == null);
        Assert.False(walker.gameObject.activeSelf);
        Assert.True(active("first_person"));
        // The first-person object is placed at the action point it was handed over at.
        Assert.Equal(obj("point_3").transform.position, obj("first_person").transform.position);
        // No error may be reported at any point in the run.
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void horse_points_with_no_horse_in_reach_are_walked_past()
    {
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // With three points and no horse object, the horse and demount flags must not stall
            // the walk. The action point at z 9 is still reached within 4 s.
            p[0].is_horse_point = true;
            p[1].is_horse_demount_point = true;
            p[2].is_action_point = true;
        }, 3);
        seconds(4f);
        Assert.False(walker.GetComponent<Animator>().GetBool("is_mounting_horse"));
        Assert.True(active("first_person"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void a_stab_point_holds_the_walker_until_stab_manager_ends_the_stab()
    {
        GameObject victim = null;
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // Point 0 (z 3) starts the stab walk at speed 1. Point 1 (z 6) is the stab point, and
            // a public-tagged victim stands beside it at x 2.
            p[0].is_stab_walk = true;
            p[1].is_stab = true;
            victim = make("victim", tag: "public", x: 2, z: 6);
            // destroy_after starts disabled. The victim is only expected to be gone after the stab
            // has ended.
            victim.AddComponent<destroy_after>().enabled = false;
            make("victim_body", victim).AddComponent<Animator>();
        });
        seconds(1.2f);
        Assert.True(walker.GetComponent<Animator>().GetBool("stab_walk"));
        Assert.Equal(1f, walker.speed);
        seconds(4f);
        // Captured after 5.2 s and compared a second later: while the hostage flag is set, the
        // walker must not move.
        Vector3 held = walker.transform.position;
        Assert.True(walker.GetComponent<Animator>().GetBool("hostage"));
        Assert.True(victim.GetComponentInChildren<Animator>().GetBool("taken"));
        seconds(1f);
        Assert.Equal(held, walker.transform.position);

        stab_manager stab = null;
        // stab_manager is created only after the hold, and testing() ends the stab at once. The
        // victim's animator gets die, and the walker's hostage flag is cleared in the same call.
        Engine.build(() => stab = make("stab").AddComponent<stab_manager>());
        stab.testing();
        Assert.True(victim.GetComponentInChildren<Animator>().GetBool("die"));
        Assert.False(walker.GetComponent<Animator>().GetBool("hostage"));
        seconds(1.6f);
        Assert.True(victim == null);
    }

    [Fact]
    public void chunk_points_fade_and_change_speed_and_a_tank_point_hands_over_to_the_tank()
    {
        receiver env = null;
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // Point 0 (z 3) asks for chunk 2. Point 1, moved to z 21, marks the reached chunk, and
            // point 2 at z 24 is a tank point. The receiver on env records the messages it gets.
            p[0].is_change_chunk = true;
            p[0].chunk_to_change_numeber = 2;
            p[1].is_reached_chunk = true;
            p[2].is_tank_action_point = true;
            p[1].transform.position = new Vector3(0, 0, 21);
            p[2].transform.position = new Vector3(0, 0, 24);
            env = make("env", tag: "env").AddComponent<receiver>();
        }, 3);
        // Timeline: the chunk message and speed 10 at 1.2 s; the fade fully opaque, still at speed
        // 10, at 2.5 s; speed 5 at 3.2 s; the tank active and the walker off at 4.3 s; the fade
        // transparent again by 6.5 s.
        seconds(1.2f);
        Assert.Equal(new[] { "change_chunk 2" }, env.got);
        Assert.Equal(10f, walker.speed);
        seconds(1.3f);
        Assert.Equal(1f, get<Image>("fade").color.a);
        Assert.Equal(10f, walker.speed);
        seconds(0.7f);
        Assert.Equal(5f, walker.speed);
        seconds(1.1f);
        Assert.True(active("tank") && player_switcher.tank_action_started);
        Assert.False(walker.gameObject.activeSelf);
        seconds(2.2f);
        Assert.Equal(0f, get<Image>("fade").color.a);
    }

    [Fact]
    public void the_stab_the_action_point_the_wave_and_the_tank_point_switch_the_player()
    {
        Wave_manager waves = null;
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // The victim at x 2, z 3 sits beside stab point 0. The spawner, target manager and
            // Wave_manager (one wave, no chunks) give the action-point handover the objects it
            // works with.
            p[0].is_stab = true;
            p[1].is_action_point = true;
            p[2].is_tank_action_point = true;
            GameObject victim = make("victim", tag: "public", x: 2, z: 3);
            victim.AddComponent<destroy_after>().enabled = false;
            make("victim_body", victim).AddComponent<Animator>();
            make("spawner", tag: "enemy_spawner").AddComponent<enemy_spawner>();
            make("target_manager", tag: "target_manager_for_enemy").AddComponent<receiver>();
            waves = make("env", tag: "env").AddComponent<Wave_manager>();
            waves.wave = new[] { make("wave") };
            waves.chunks = new GameObject[0];
        }, 3);
        walker.gameObject.AddComponent<receiver>();
        seconds(1.2f);
        Assert.True(walker.GetComponent<Animator>().GetBool("hostage"));
        Engine.build(() => make("stab").AddComponent<stab_manager>());
        get<stab_manager>("stab").testing();
        // One second after the stab ends, the walker has moved on to the action point at z 6 and
        // handed over to first person.
        seconds(1f);
        Assert.True(active("first_person") && !walker.gameObject.activeSelf);
        Assert.Equal(obj("point_1").transform.position, obj("first_person").transform.position);

        // Takes effect within the call, with no frame in between: the walker is active again and
        // first person is off.
        waves.enable_next_wave();
        Assert.True(walker.gameObject.activeSelf && !active("first_person"));
        seconds(1f);
        Assert.True(active("tank") && player_switcher.tank_action_started);
        // The tank is placed at the tank point, just as first person was placed at the action
        // point.
        Assert.Equal(obj("point_2").transform.position, obj("tank").transform.position);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void the_route_runs_back_from_its_end_and_a_glowing_weapon_is_picked_up()
    {
        SmoothPlayerMovement_FN walker = walk(p =>
        {
            // Lies between the two route points (z 3 and 6), so the walker passes through its
            // trigger on the way out.
            GameObject glow = make("glow", tag: "glow_weapon", z: 4.5f);
            glow.AddComponent<BoxCollider>().isTrigger = true;
            glow.AddComponent<my_weapon_no>().id = 3;
        }, 2);
        seconds(1f);
        // Samples the walker's z for 90 frames after the first second.
        float[] z = Enumerable.Range(0, 90).Select(i => { Engine.frame(); return walker.transform.position.z; }).ToArray();
        int end = System.Array.IndexOf(z, z.Max());
        // Both conditions must hold. The walker reaches at least z 5, and from that farthest
        // sample it comes back to z 1.5 or less, toward the route container.
        Assert.True(z[end] >= 5f && z.Skip(end).Min() <= 1.5f);
        // Touching the glow records its id, 3, in game_data and hides the glow.
        Assert.Equal(3, game_data.Instance.get_ist_weapon_no());
        Assert.False(active("glow"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void the_helicopter_levels_flies_to_its_first_wandering_point_then_wanders()
    {
        fresh();
        GameObject heli = null;
        Engine.build(() =>
        {
            GameObject points = make("wander", tag: "heli_wandering_pos");
            make("wander_1", points, z: 7);
            make("wander_2", points, x: 7, z: 7);
            make("wander_3", points, x: 7);
            heli = make("heli");
            // Starts tilted, and must be level (identity) after a single frame.
            heli.transform.rotation = Quaternion.Euler(20, 30, 0);
            heli.AddComponent<heli_static_movement>();
            heli.AddComponent<heli_movement>();
            heli.AddComponent<bird_movement_1>().enabled = false;
        });
        Engine.frame();
        Assert.Equal(Quaternion.identity, heli.transform.rotation);
        // At 3.5 units a second: 2 s to each of the first three points, 2.83 s back to the first.
        Vector3[] path = Enumerable.Range(0, 720).Select(i => { Engine.frame(); return heli.transform.position; }).ToArray();
        // By the end, heli_movement has handed over to bird_movement_1, which carries on
        // wandering.
        Assert.False(heli.GetComponent<heli_movement>().enabled);
        Assert.True(heli.GetComponent<bird_movement_1>().enabled);
        // Each expected point must appear at an exactly equal position (IndexOf compares with
        // Equals), in this order, each one after the last. Five points cover one full loop plus
        // the return to the first two.
        int at = -1;
        foreach (Vector3 point in new[] { new Vector3(0, 0, 7), new Vector3(7, 0, 7), new Vector3(7, 0, 0), new Vector3(0, 0, 7), new Vector3(7, 0, 7) })
        {
            int next = System.Array.IndexOf(path, point, at + 1);
            Assert.True(next > at, point.ToString());
            at = next;
        }
    }

    [Fact]
    public void timed_behaviours_flash_hide_remove_and_play_once()
    {
        fresh();
        GameObject light = null, hider = null, remover = null, anim = null;
        Engine.build(() =>
        {
            light = make("light");
            light.AddComponent<MeshRenderer>().enabled = false;
            light.AddComponent<lights_on_off>();
            hider = make("hider");
            hider.AddComponent<diable_after>();
            remover = make("remover");
            remover.AddComponent<destroy_after>().destroy_time = 0.5f;
            anim = make("shot_anim");
            anim.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.25f }, "fired_anim_1");
            anim.AddComponent<on_enable_anim>();
            make("airstrike_view").AddComponent<on_disable>();
        });
        // After two frames the light's renderer is on and the clip has started on enable.
        Engine.frames(2);
        Assert.True(light.GetComponent<MeshRenderer>().enabled);
        Assert.Equal("fired_anim_1", anim.GetComponent<Animation>().playing);
        // Sixty frames later the light is off, the remover (0.5 s timer) is destroyed, and the
        // 0.25 s clip has finished and deactivated its object. The hider is still active, and only
        // turns off after a further 0.5 s.
        Engine.frames(60);
        Assert.False(light.GetComponent<MeshRenderer>().enabled);
        Assert.True(remover == null);
        Assert.False(anim.activeSelf);
        Assert.True(hider.activeSelf);
        seconds(0.5f);
        Assert.False(hider.activeSelf);

        // Deactivating the object that carries on_disable clears the static airstrike flag within
        // the SetActive call itself.
        InGameGUI.is_airstrike_start = true;
        obj("airstrike_view").SetActive(false);
        Assert.False(InGameGUI.is_airstrike_start);
    }

    [Fact]
    public void scene_helpers_tag_hide_strip_toggle_and_start_shooting()
    {
        fresh();
        GameObject tagged = null, mini = null, body = null, shooter = null;
        Engine.build(() =>
        {
            tagged = make("tagged");
            tagged.AddComponent<MeshRenderer>();
            make_my_tag_auto auto = tagged.AddComponent<make_my_tag_auto>();
            // The chained assignment sets both assign_tag and remove_mesh to true.
            auto.assign_tag = auto.remove_mesh = true;
            auto.tag_to_assign_string = "wall";
            GameObject ground = make("ground");
            ground.AddComponent<MeshCollider>();
            ground.AddComponent<BoxCollider>();
            ground.AddComponent<LODGroup>();
            ground.AddComponent<Animator>();
            make("toner").AddComponent<env_component_toner>();
            mini = make("mini_map_cam");
            make("mini_switch").AddComponent<off_mini_cam>().cam_mini_map = mini;
            body = make("body");
            body.AddComponent<SkinnedMeshRenderer>().material.EnableKeyword("_EMISSION");
            body.AddComponent<off_on_emission>();
            shooter = make("shooter");
            shooter.AddComponent<Parachute>();
            shooter.AddComponent<enemy_attacking_tower>().enabled = false;
            shooter.AddComponent<start_shooting_script>();
        });
        Engine.frame();
        // After one frame the tag is applied and the mesh hidden. The toner, on another object,
        // has disabled the ground's MeshCollider and removed its BoxCollider, LODGroup and
        // Animator.
        Assert.Equal("wall", tagged.tag);
        Assert.False(tagged.GetComponent<MeshRenderer>().enabled);
        GameObject ground_obj = obj("ground");
        Assert.False(ground_obj.GetComponent<MeshCollider>().enabled);
        Assert.Null(ground_obj.GetComponent<BoxCollider>());
        Assert.Null(ground_obj.GetComponent<LODGroup>());
        Assert.Null(ground_obj.GetComponent<Animator>());
        get<off_mini_cam>("mini_switch").off_cam();
        Assert.False(mini.activeSelf);
        get<off_mini_cam>("mini_switch").on_cam();
        Assert.True(mini.activeSelf);
        Material material = body.GetComponent<SkinnedMeshRenderer>().material;
        // Emission is switched off during the first frame, and the on message turns it back on.
        Assert.False(material.IsKeywordEnabled("_EMISSION"));
        body.SendMessage("on");
        Assert.True(material.IsKeywordEnabled("_EMISSION"));
        // Parachute is disabled on start, and the start_shooting message enables the tower attack
        // that began disabled.
        Assert.False(shooter.GetComponent<Parachute>().enabled);
        shooter.SendMessage("start_shooting");
        Assert.True(shooter.GetComponent<enemy_attacking_tower>().enabled);
    }

    [Fact]
    public void small_movers_tell_sides_drift_spin_sway_and_spawn()
    {
        fresh();
        LeftRightTest side = null;
        GameObject spinner = null, swayer = null;
        Engine.build(() =>
        {
            side = make("side").AddComponent<LeftRightTest>();
            side.target = make("target", x: 5, z: 5).transform;
            spinner = make("spinner");
            spinner.AddComponent<testing>();
            make("starter").AddComponent<tester1>().player1 = spinner;
            swayer = make("swayer");
            swayer.AddComponent<testing1>().can_vibrate = true;
            make("spawner").AddComponent<testing_ins>().obj = Engine.prefab(make("block"));
        });
        Engine.frame();
        // A target at x 5, z 5 gives dirNum 1. Moved to x -5 it gives -1, so only the side of the
        // target changes the sign.
        Assert.Equal(1f, side.dirNum);
        // The spinner has turned 100 degrees in one frame, checked to one decimal place.
        Assert.Equal(100f, Quaternion.Angle(Quaternion.identity, spinner.transform.rotation), 1);
        side.target.position = new Vector3(-5, 0, 5);
        Engine.frame();
        Assert.Equal(-1f, side.dirNum);

        float lowest = 0, highest = 0;
        for (int i = 0; i < 120; i++)
        {
            Engine.frame();
            lowest = System.Math.Min(lowest, swayer.transform.position.x);
            highest = System.Math.Max(highest, swayer.transform.position.x);
        }
        // Over 120 frames the swayer's x must reach exactly -3 and 3.
        Assert.Equal(-3f, lowest);
        Assert.Equal(3f, highest);
        seconds(4.5f);
        // After 4.5 s exactly two block copies exist, at y -1.39 and -0.39 (four decimals), one
        // unit apart.
        float[] heights = Engine.objects.Where(o => o.name == "block(Clone)").Select(o => o.transform.position.y).ToArray();
        Assert.Equal(2, heights.Length);
        Assert.Equal(-1.39f, heights[0], 4);
        Assert.Equal(-0.39f, heights[1], 4);

        Noise noise = new Noise(1f);
        // Thirty Noise values must stay within -1 and 1 and must not all be the same.
        float[] values = Enumerable.Range(0, 30).Select(i => { Engine.frame(); return noise.Update(); }).ToArray();
        Assert.All(values, v => Assert.InRange(v, -1f, 1f));
        Assert.True(values.Distinct().Count() > 1);
    }

    [Fact]
    public void the_tutorial_sends_each_enemy_a_hint_that_flies_to_it()
    {
        fresh();
        tut_manager manager = null;
        Engine.build(() =>
        {
            make("camera", tag: "MainCamera").AddComponent<Camera>();
            make("enemy_a", tag: "enemy_soldier", x: 5);
            make("enemy_b", tag: "enemy_soldier", z: 5);
            manager = make("hints").AddComponent<tut_manager>();
            manager.enemy_hint_obj = Engine.prefab(make("hint"));
            manager.enemy_hint_obj.AddComponent<hint_mover>();
        });
        Engine.frame();
        manager.custom_start();
        // custom_start spawns one hint per enemy_soldier at once. The hints still exist 5 frames
        // later and are all gone 10 frames after that.
        Assert.Equal(2, count("hint(Clone)"));
        Engine.frames(5);
        Assert.Equal(2, count("hint(Clone)"));
        Engine.frames(10);
        Assert.Equal(0, count("hint(Clone)"));
        // At level 4 custom_start spawns no hint.
        GameManager.level_no = 4;
        manager.custom_start();
        Assert.Equal(0, count("hint(Clone)"));
    }

    [Fact]
    public void stab_manager_shows_the_knife_and_plays_its_sounds()
    {
        fresh();
        stab_manager stab = null;
        Engine.build(() =>
        {
            stab = make("stab").AddComponent<stab_manager>();
            stab.gameObject.AddComponent<AudioSource>();
            stab.knife = make("knife");
            stab.knife.SetActive(false);
            stab.knife_cutting = new AudioClip { name = "cut" };
            stab.man_screaming = new AudioClip { name = "scream" };
        });
        stab.play_trying_sound();
        stab.play_audio();
        Assert.True(stab.knife.activeSelf);
        // The one-shot clips are recorded in call order: scream, then cut. The knife is shown by
        // these calls.
        Assert.Equal(new[] { "scream", "cut" }, stab.GetComponent<AudioSource>().one_shots.Select(c => c.name));
    }
}
