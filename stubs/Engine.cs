// Stand-in for the Unity player loop: what the host (example/, tests) calls to build scenes,
// run frames, load scenes and press things. Frames are a fixed 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long, times Time.timeScale, unlike Unity, where deltaTime
        /// is the measured length of each frame. Fixed steps here also use this length, not Unity's
        /// default fixed timestep of 0.02 s.
        /// </summary>
        public const float frame_time = 1f / 60f;
        internal static readonly object no_arg = new object();
        internal static readonly List<GameObject> all_objects = new List<GameObject>();
        internal static bool building;
        internal static int frame_count;
        internal static double time;

        class Timer { public double due; public Object owner; public Action action; }
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> to_destroy = new List<Object>();
        static readonly Dictionary<string, (int index, Action builder)> scenes = new Dictionary<string, (int, Action)>();
        internal static string scene_name = "";
        internal static int scene_index;
        internal static string pending_scene;
        internal static AsyncOperation pending_async;
        internal static string pressed_gui;
        internal static List<Touch> touches = new List<Touch>();

        /// <summary>Every line printed by Debug, OpenURL and Quit; errors also go to errors.</summary>
        public static readonly List<string> log = new List<string>();
        public static readonly List<string> errors = new List<string>();
        public static readonly List<string> opened_urls = new List<string>();
        public static bool quit_requested;
        public static Action<string> output = Console.WriteLine;

        internal static void print(string line, bool error)
        {
            log.Add(line);
            if (error) errors.Add(line);
            output?.Invoke(error ? "ERROR " + line : line);
        }

        /// <summary>Forgets every object, timer, scene, log line and pref, and resets time.</summary>
        public static void reset()
        {
            foreach (GameObject go in all_objects.ToArray()) go.destroyed = true;
            all_objects.Clear();
            timers.Clear();
            to_destroy.Clear();
            scenes.Clear();
            log.Clear(); errors.Clear(); opened_urls.Clear();
            quit_requested = false;
            pending_scene = null; pending_async = null; pressed_gui = null;
            touches.Clear();
            scene_name = ""; scene_index = 0;
            time = 0; frame_count = 0; fixed_time = 0;
            Time.timeScale = 1f;
            PlayerPrefs.DeleteAll();
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
            physics_pairs.Clear();
        }

        /// <summary>Every object of the scene, inactive ones too, in creation order.</summary>
        public static GameObject[] objects { get { return all_objects.ToArray(); } }

        internal static IEnumerable<GameObject> scene_objects() { return all_objects.ToArray().Where(go => go.activeInHierarchy); }

        // ---- building and prefabs ----

        /// <summary>Runs a builder as a scene load does: Awake and OnEnable run after it has made
        /// every object, so fields set in the builder are there when Awake reads them.</summary>
        public static void build(Action builder)
        {
            int first = all_objects.Count;
            bool outer = building;
            building = true;
            try { builder(); }
            finally { building = outer; }
            if (outer) return;
            foreach (GameObject go in all_objects.Skip(first).ToArray())
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                        if (!mb.awoken && go.activeInHierarchy) awaken(mb);
        }

        /// <summary>Keeps an object outside the scene as an asset: never found, never updated,
        /// only copied by Instantiate.</summary>
        public static GameObject prefab(GameObject go)
        {
            foreach (GameObject part in go.tree())
            {
                part.is_asset = true;
                all_objects.Remove(part);
            }
            return go;
        }

        public static void register_scene(string name, int build_index, Action builder) { scenes[name] = (build_index, builder); }

        public static void load_scene_now(string name)
        {
            if (!scenes.TryGetValue(name, out var scene))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in all_objects.ToArray())
                if (go.transform.parent == null && !go.persistent) destroy_now(go);
            timers.RemoveAll(t => t.owner == null);
            scene_name = name;
            scene_index = scene.index;
            EventSystems.EventSystem.current.currentSelectedGameObject = null;
            build(scene.builder);
            foreach (GameObject go in scene_objects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (find_method(mb.GetType(), "OnLevelWasLoaded", true) != null) call(mb, "OnLevelWasLoaded", scene.index);
        }

        internal static string scene_by_index(int index) { return scenes.FirstOrDefault(s => s.Value.index == index).Key; }
        internal static bool has_scene(string name) { return name != null && scenes.ContainsKey(name); }

        // ---- host input ----

        public static void press_gui(string label) { pressed_gui = label; }
        public static void touch(Vector2 delta) { touches.Add(new Touch { deltaPosition = delta }); }

        // ---- lifecycle ----

        internal static void awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            call(mb, "Awake");
            if (mb.enabled_value && mb.gameObject.activeInHierarchy && !mb.destroyed) call(mb, "OnEnable");
        }

        internal static void change_activation(GameObject root, Action change)
        {
            List<GameObject> parts = root.tree().ToList();
            List<bool> before = parts.Select(go => go.activeInHierarchy).ToList();
            change();
            if (building) return;
            for (int i = 0; i < parts.Count; i++)
            {
                GameObject go = parts[i];
                bool now = go.activeInHierarchy;
                if (now == before[i]) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (now)
                    {
                        if (!mb.awoken) awaken(mb);
                        else if (mb.enabled_value) call(mb, "OnEnable");
                    }
                    else
                    {
                        // Deactivation stops the object's coroutines; its Invokes go on.
                        mb.StopAllCoroutines();
                        if (mb.awoken && mb.enabled_value) call(mb, "OnDisable");
                    }
                }
            }
        }

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo find_method(Type type, string name, bool with_arg)
        {
            if (methods.TryGetValue((type, name, with_arg), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (with_arg ? 1 : 0)) ?? candidates.FirstOrDefault();
            }
            return methods[(type, name, with_arg)] = found;
        }

        internal static object invoke(MonoBehaviour mb, MethodInfo method, object arg)
        {
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg == no_arg ? null : arg };
            try { return method.Invoke(mb, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Calls a lifecycle or timed method; an exception is logged, as Unity does.</summary>
        internal static void call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo method = find_method(mb.GetType(), name, arg != null);
            if (method == null) return;
            try { invoke(mb, method, arg ?? no_arg); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Reaches every MonoBehaviour of the object, disabled ones too, but never an inactive object.
        internal static void send(GameObject go, string name, object arg, SendMessageOptions options)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    MethodInfo method = find_method(mb.GetType(), name, arg != no_arg);
                    if (method == null) continue;
                    received = true;
                    invoke(mb, method, arg);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void step(MonoBehaviour mb, Coroutine co)
        {
            co.last_frame = frame_count;
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { co.done = true; Debug.LogException(e); return; }
            object current = co.routine.Current;
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, a nested
            // coroutine included, resumes it on the next frame, unlike Unity, where yielding a
            // coroutine waits until that coroutine finishes.
            if (current is WaitForSeconds wait) co.resume_at = time + wait.seconds;
        }

        internal static void after(float seconds, Object owner, Action action)
        {
            timers.Add(new Timer { due = time + seconds, owner = owner, action = action });
        }

        internal static void destroy_later(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            if (t <= 0f) to_destroy.Add(obj);
            else after(t, obj, () => to_destroy.Add(obj));
        }

        internal static void destroy_now(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) change_activation(go, () => go.active_self = false);
                foreach (GameObject part in go.tree().ToArray())
                {
                    foreach (MonoBehaviour mb in part.components.OfType<MonoBehaviour>().ToArray())
                        if (mb.awoken) call(mb, "OnDestroy");
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                    all_objects.Remove(part);
                }
                go.transform.detach();
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled_value && mb.gameObject.activeInHierarchy) call(mb, "OnDisable");
                    call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // ---- Instantiate ----

        internal static Object instantiate(Object original, Action<Transform> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = copy_tree(source, map);
            copy.name = source.name + "(Clone)";
            place?.Invoke(copy.transform);
            foreach (Component c in map.Values.OfType<Component>()) remap_fields(c, map);
            // While a build runs, Instantiate calls no Awake here, unlike Unity, which calls Awake
            // on the active copies at once.
            if (!building && copy.activeInHierarchy)
                foreach (GameObject go in copy.tree().ToArray())
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                        if (!mb.awoken && go.activeInHierarchy) awaken(mb);
            return original is GameObject ? copy : map[original];
        }

        static GameObject copy_tree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active_self = source.active_self };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component cc = c.copy_to(go);
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                copy_tree(child.gameObject, map).transform.attach(go.transform);
            return go;
        }

        // References into the copied hierarchy point at the copies; arrays are copied.
        static void remap_fields(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        // ---- frames ----

        static IEnumerable<MonoBehaviour> running()
        {
            foreach (GameObject go in scene_objects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.awoken && mb.started && mb.enabled_value && !mb.destroyed && go.activeInHierarchy) yield return mb;
        }

        public static void frames(int count) { for (int i = 0; i < count; i++) frame(); }

        /// <summary>One frame: Start for new scripts, fixed steps, Update, coroutines, Invokes and
        /// timers, LateUpdate, OnGUI, destroys, then a pending scene load.</summary>
        public static void frame()
        {
            frame_count++;
            Time.deltaTime = frame_time * Time.timeScale;
            time += Time.deltaTime;

            foreach (GameObject go in scene_objects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.awoken && !mb.started && mb.enabled_value && go.activeInHierarchy)
                    {
                        mb.started = true;
                        call(mb, "Start");
                    }

            fixed_time += Time.deltaTime;
            // With fixed steps of 1/60 s, FixedUpdate runs once a frame at timeScale 1. At
            // timeScale 0.5 each frame adds 1/120 s, so a step runs every second frame; at
            // timeScale 0 none runs.
            while (fixed_time >= frame_time - 1e-6)
            {
                fixed_time -= frame_time;
                foreach (MonoBehaviour mb in running().ToArray()) call(mb, "FixedUpdate");
                Physics.simulate(frame_time);
            }

            foreach (MonoBehaviour mb in running().ToArray()) call(mb, "Update");

            foreach (GameObject go in scene_objects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    foreach (Coroutine co in mb.coroutines.ToArray())
                    {
                        if (co.done || co.last_frame == frame_count || co.resume_at > time + 1e-9) continue;
                        if (go.activeInHierarchy) step(mb, co);
                    }
                    mb.coroutines.RemoveAll(co => co.done);
                }

            foreach (Timer t in timers.Where(t => t.due <= time + 1e-9).OrderBy(t => t.due).ToArray())
            {
                timers.Remove(t);
                if (t.owner == null) continue;
                t.action();
            }

            foreach (MonoBehaviour mb in running().ToArray()) call(mb, "LateUpdate");
            foreach (MonoBehaviour mb in running().ToArray()) call(mb, "OnGUI");
            pressed_gui = null;
            touches.Clear();

            foreach (Object obj in to_destroy.ToArray()) destroy_now(obj);
            to_destroy.Clear();

            if (pending_async != null) pending_async.advance();
            if (pending_scene != null)
            {
                string name = pending_scene;
                pending_scene = null;
                load_scene_now(name);
            }
        }

        static double fixed_time;
        internal static readonly HashSet<(Collider, Collider)> physics_pairs = new HashSet<(Collider, Collider)>();
    }
}
