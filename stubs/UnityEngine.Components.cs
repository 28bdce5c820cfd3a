// Stand-in for Unity's built-in components that hold state but drive no device here: Camera,
// Animator, Animation, ParticleSystem, audio, renderers and materials, GUITexture, LODGroup,
// Canvas, and the assets Sprite, Texture2D, AudioClip, AnimationClip.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float fieldOfView = 60f;

        // The first active, enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.scene_objects())
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float aspect = (float)Screen.width / Screen.height;
            float half = Mathf.Clamp(fieldOfView, 1f, 179f) * Mathf.Deg2Rad / 2f;
            float tan = (float)System.Math.Tan(half);
            float sx = (pos.x / Screen.width * 2f - 1f) * tan * aspect;
            float sy = (pos.y / Screen.height * 2f - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(sx, sy, 1f));
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, List<(float seconds, string message)>> events = new Dictionary<string, List<(float, string)>>();
        /// <summary>Every trigger set, in order, for the host and tests to read.</summary>
        public List<string> triggers = new List<string>();
        /// <summary>The state GetCurrentAnimatorStateInfo reports; the host may set it.</summary>
        public string state = "";

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            if (events.TryGetValue(name, out var list))
                foreach (var e in list)
                    Engine.after(e.seconds, this, () => gameObject.SendMessage(e.message, SendMessageOptions.DontRequireReceiver));
        }

        /// <summary>For the host: an animation event of the clip that a trigger starts, sending
        /// the message to this object some seconds after the trigger.</summary>
        public void add_event(string trigger, float seconds, string message)
        {
            if (!events.ContainsKey(trigger)) events[trigger] = new List<(float, string)>();
            events[trigger].Add((seconds, message));
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }
        public void CrossFade(string animation) { playing = animation; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>Clips started by PlayOneShot, for the host and tests to read.</summary>
        public List<AudioClip> one_shots = new List<AudioClip>();
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { one_shots.Add(clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Material : Object
    {
        internal HashSet<string> keywords = new HashSet<string>();
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own_material;
        // Each renderer has its own material instance.
        public Material material { get { return own_material ?? (own_material = new Material()); } set { own_material = value; } }

        internal override Component copy_to(GameObject go)
        {
            Renderer r = (Renderer)base.copy_to(go);
            r.own_material = null;
            if (own_material != null) r.material.keywords = new HashSet<string>(own_material.keywords);
            return r;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class LODGroup : Component { }

    public class Sprite : Object { }
    public class Texture2D : Object { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceCamera;
    }
}
