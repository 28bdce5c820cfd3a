using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: registers the scenes, loads the main menu, and carries out the
/// commands of a session (button presses, frames, touches, OnGUI presses, show, prefs).
/// </summary>
public static class host
{
    public static void start()
    {
        scenes.register();
        Engine.load_scene_now("main_menu");
        // The first frame runs before any press, as on a device.
        Engine.frame();
    }

    public static void run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "click":
                if (words.Length < 4) { Console.WriteLine("usage: click BUTTON TARGET METHOD [ARG]"); return; }
                click(words[1], words[2], words[3], words.Length > 4 ? words[4] : null);
                break;
            case "frames":
                Engine.frames(int.Parse(words[1]));
                break;
            case "touch":
                Engine.touch(new Vector2(parse_float(words[1]), parse_float(words[2])));
                Engine.frame();
                break;
            case "gui":
                Engine.press_gui(line.Trim().Substring(4).Trim());
                Engine.frame();
                break;
            case "show":
                foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) Console.WriteLine(describe(go));
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.all()) Console.WriteLine(pref.Key + " = " + Convert.ToString(pref.Value, CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A button press: the button becomes the selected object, then the method of the target's
    /// script, or else of the target object itself (SetActive), is called with the argument, as the
    /// button's persistent call does. A slider's drag is SetValueWithoutNotify on the slider, then
    /// its handler. The billing service's callbacks are no button's: they are refused.
    /// </summary>
    public static void click(string button, string target, string method, string arg)
    {
        GameObject button_obj = GameObject.Find(button);
        GameObject target_obj = find(target);
        if (button_obj == null || target_obj == null)
        {
            Debug.LogError("click: no active button " + button + " or no object " + target);
            return;
        }
        foreach (object script in target_obj.GetComponents<Component>().Append<object>(target_obj))
        {
            MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            if (script is purchase_succeeded)
            {
                Debug.LogError("click: " + method + " is a billing callback, which only a paid purchase calls");
                return;
            }
            EventSystem.current.currentSelectedGameObject = button_obj;
            object[] args = arg == null ? null : new[] { convert(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(script, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Debug.LogError("click: " + target + " has no method " + method);
    }

    static GameObject find(string name)
    {
        return GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static float parse_float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static object convert(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return parse_float(arg);
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type == typeof(GameObject)) return find(arg);
        if (typeof(Component).IsAssignableFrom(type)) return find(arg)?.GetComponent(type);
        return arg;
    }

    static string describe(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Slider slider = go.GetComponent<Slider>();
        if (text != null) path += "  text \"" + text.text.Replace("\n", "\\n") + "\"";
        if (image != null) path += "  fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
        if (image != null && image.sprite != null) path += "  sprite " + image.sprite.name;
        if (slider != null) path += "  value " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        return path;
    }
}
