// Stand-in for Unity's runtime services: Time, PlayerPrefs (kept in memory), Debug, Application,
// Screen, Input, GUI, scene loading and the coroutine yield instructions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.time; } }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        internal int frames;
        bool activation_seen;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        // Progress climbs to exactly 0.9 over three frames and holds there until activation is
        // allowed; the scene then switches on the following frame.
        internal void advance()
        {
            frames++;
            progress = frames >= 3 ? 0.9f : frames * 0.3f;
            if (progress < 0.9f || !allowSceneActivation) return;
            if (!activation_seen) { activation_seen = true; return; }
            Engine.pending_async = null;
            progress = 1f;
            isDone = true;
            Engine.load_scene_now(scene);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key) { return get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return get(key, defaultValue); }
        public static float GetFloat(string key) { return get(key, 0f); }
        public static string GetString(string key) { return get(key, ""); }
        public static string GetString(string key, string defaultValue) { return get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>For the host: every saved key and value, in key order.</summary>
        public static IEnumerable<KeyValuePair<string, object>> all()
        {
            List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>(values);
            list.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
            return list;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.print(message?.ToString() ?? "Null", false); }
        public static void LogError(object message) { Engine.print(message?.ToString() ?? "Null", true); }
        public static void LogException(Exception exception) { Engine.print(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace, true); }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Unity's OpenURL opens the link. This stub opens nothing and only records and prints
            // the URL.
            Engine.opened_urls.Add(url);
            Engine.print("OpenURL " + url, false);
        }

        public static void Quit()
        {
            // Unity closes the player on Quit. This stub only sets a flag and prints, and the
            // program keeps running.
            Engine.quit_requested = true;
            Engine.print("Application.Quit", false);
        }

        public static int loadedLevel { get { return Engine.scene_index; } }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(Engine.scene_by_index(index) ?? index.ToString()); }
    }

    public enum ScreenOrientation { LandscapeLeft = 3, Landscape = 3 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 800, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 800; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }
    }

    public static class GUI
    {
        // True once, for the label the host pressed this frame.
        public static bool Button(Rect position, string text)
        {
            // The rect is ignored and nothing is drawn, unlike Unity's GUI.Button, which draws the
            // button in that rect.
            if (Engine.pressed_gui != text) return false;
            Engine.pressed_gui = null;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.scene_name }; }

        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.has_scene(sceneName)) { Engine.load_scene_now(sceneName); return; }
            Engine.pending_scene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.has_scene(sceneName)) { Engine.load_scene_now(sceneName); return null; }
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Engine.pending_async = op;
            return op;
        }
    }
}
