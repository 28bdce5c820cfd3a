// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): the state the scripts set and
// read, with no drawing. The host sets the selected object when it presses a button.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
        /// <summary>What a drag does; the host calls it.</summary>
        public void SetValueWithoutNotify(float input) { value = input; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; set; }
    }
}
