// Stand-in for Unity's UnityEngine core objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain scene graph with the lifecycle, lookups and messages the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string object_name = "";

        public virtual string name { get { return object_name; } set { object_name = value; } }

        static bool is_null(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) { return is_null(a) ? is_null(b) : !is_null(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !is_null(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && is_null(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.destroy_later(obj, t); }
        public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? target as GameObject).transform.root.gameObject.persistent = true; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Engine.instantiate(original, t => { t.position = position; t.rotation = rotation; });
            return copy;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        // Returns an array of the asked element type, so callers may cast it with "as T[]".
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.scene_objects())
            {
                found.AddRange(go.components.Where(c => type.IsInstanceOfType(c)));
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active_self = true, is_asset, persistent;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.all_objects.Add(this);
        }

        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy { get { return !is_asset && !destroyed && active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == active_self) return;
            Engine.change_activation(this, () => active_self = value);
        }

        public bool CompareTag(string other) { return tag == other; }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !Engine.building) Engine.awaken(mb);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

        internal IEnumerable<GameObject> tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.tree()) yield return go;
        }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>()
        {
            return tree().Where(go => go == this || go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { Engine.send(this, methodName, Engine.no_arg, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Engine.send(this, methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.send(this, methodName, Engine.no_arg, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.send(this, methodName, value, options); }
        // Every active object of the tree, this one first; the game only broadcasts with DontRequireReceiver.
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            foreach (GameObject go in tree().ToArray()) Engine.send(go, methodName, Engine.no_arg, options);
        }

        public static GameObject Find(string name) { return Engine.scene_objects().FirstOrDefault(go => go.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene_objects().FirstOrDefault(go => go.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene_objects().Where(go => go.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

        // A copy for Instantiate: fields copied, engine state fresh; holders with collections copy them.
        internal virtual Component copy_to(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            c.destroyed = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabled_value = true;
        public virtual bool enabled { get { return enabled_value; } set { enabled_value = value; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string method;
        internal double resume_at;
        internal bool done;
        internal int last_frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public override bool enabled
        {
            get { return enabled_value; }
            set
            {
                if (value == enabled_value) return;
                enabled_value = value;
                if (awoken && gameObject.activeInHierarchy) Engine.call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal override Component copy_to(GameObject go)
        {
            MonoBehaviour mb = (MonoBehaviour)base.copy_to(go);
            mb.awoken = mb.started = false;
            mb.coroutines = new List<Coroutine>();
            return mb;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return start_routine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, Engine.no_arg); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            return start_routine((IEnumerator)Engine.invoke(this, Engine.find_method(GetType(), methodName, value != Engine.no_arg), value), methodName);
        }

        Coroutine start_routine(IEnumerator routine, string method)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { routine = routine, method = method };
            coroutines.Add(co);
            Engine.step(this, co);
            return co;
        }

        public void StopCoroutine(string methodName) { foreach (Coroutine co in coroutines.Where(c => c.method == methodName)) co.done = true; }
        // Only the very iterator that was started is stopped; a new iterator stops nothing.
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine co in coroutines.Where(c => c.routine == routine)) co.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine co in coroutines) co.done = true; }

        // Runs on scaled time; it goes on when the object is deactivated.
        public void Invoke(string methodName, float time)
        {
            Engine.after(time, this, () => Engine.call(this, methodName));
        }
    }
}
