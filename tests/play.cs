using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes as the host does, builds small sets of objects, and reads what
/// the player would see.
/// </summary>
static class play
{
    public static void fresh()
    {
        Engine.reset();
        Engine.output = null;
        UnityEngine.Random.InitState(7);
        GameManager.level_no = 1;
        GameManager1.make_weapon_selection = false;
        GameManager1.ingame = false;
        GameManager1.sound_volume = GameManager1.music_volume = 1f;
        main_menu_1.mission_no = 0;
        tutorial_main_menu.is_tut_main_menu_running = false;
        tutorial.is_tut_running = false;
        Horse_Riding.Run_Horse = false;
        night_vision_effect_on_off.night_vision_effect = false;
        inventory.is_zoom = inventory.is_stab = inventory.is_clip = false;
        weapon_selection.is_weapon_selection = false;
        ingame_music.is_alarm = false;
        InGameGUI.rate_us_iterator = 1;
    }

    public static void menu()
    {
        fresh();
        host.start();
    }

    /// <summary>The menu's first launch, then scene 1 for that level and tutorial step.</summary>
    public static void level(int level_no = 1, int tut = 9)
    {
        menu();
        PlayerPrefs.SetInt("tut", tut);
        GameManager.level_no = level_no;
        load("1");
    }

    public static void load(string scene)
    {
        Engine.load_scene_now(scene);
        Engine.frame();
    }

    public static void run(params string[] lines)
    {
        foreach (string line in lines) host.run(line);
    }

    public static void seconds(float s) { Engine.frames((int)Math.Ceiling(s * 60)); }

    // The shown object of that name, else the first one.
    public static GameObject obj(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.objects.First(o => o.name == name); }
    public static T get<T>(string name) { return obj(name).GetComponent<T>(); }
    public static string text(string name) { return get<Text>(name).text; }
    public static bool active(string name) { return Engine.objects.Any(o => o.name == name && o.activeInHierarchy); }
    public static int count(string name) { return Engine.objects.Count(o => o.name == name && o.activeInHierarchy); }

    public static GameObject make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }
}

/// <summary>Records messages that no script of the game receives.</summary>
class receiver : MonoBehaviour
{
    public List<string> got = new List<string>();
    void change_chunk(int n) { got.Add("change_chunk " + n); }
    void fire_has_been_called() { got.Add("fire_has_been_called"); }
    void new_wave_gen() { got.Add("new_wave_gen"); }
    void Ride_The_Horse(int wave) { got.Add("Ride_The_Horse " + wave); }
}
