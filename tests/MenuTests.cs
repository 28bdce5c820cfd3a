using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    static GameObject child(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static Text counter(show_values.value_type type)
    {
        show_values label = child(type + "_label").AddComponent<show_values>();
        label.type = type;
        label.text = label.gameObject.AddComponent<Text>();
        return label.text;
    }

    // The menu scene with the objects main_menu_1 reads, and a label for each counter.
    static Text[] start_menu()
    {
        Text[] labels = null;
        Engine.register_scene("main_menu", 0, () =>
        {
            main_menu_1 menu = child("menu").AddComponent<main_menu_1>();
            menu.cam_obj = child("UI_Camera").AddComponent<Camera>();
            menu.sound_yes = child("sound_yes");
            menu.souund_no = child("sound_no");
            menu.musics_yes = child("music_yes");
            menu.music_no = child("music_no");
            menu.main_menu_panel = child("main_menu_panel");
            menu.level_selection_panel = child("level_selection_panel");
            labels = new[] { counter(show_values.value_type.coins), counter(show_values.value_type.airstrike), counter(show_values.value_type.medic) };
        });
        Engine.load_scene_now("main_menu");
        Engine.frame();
        return labels;
    }

    [Fact]
    public void M1_first_launch_seeds_defaults_once_and_labels_show_them()
    {
        Engine.reset();
        Text[] labels = start_menu();

        Assert.Equal(new[] { "10", "1", "1" }, System.Array.ConvertAll(labels, t => t.text));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));

        PlayerPrefs.SetInt("total_coins", 250);
        PlayerPrefs.SetInt("levels_unlocked", 7);
        labels = start_menu();
        Assert.Equal("250", labels[0].text);
        Assert.Equal(7, PlayerPrefs.GetInt("levels_unlocked"));
    }
}
