// Stand-in of the Unity engine for running this game's scripts: the UI parts they read and write. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;

        public Sprite sprite;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }

    public class Slider : MonoBehaviour
    {
        float current;

        public float minValue = 0;
        public float maxValue = 1;

        public float value
        {
            get { return current; }
            set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
        }
    }

    public class Button : MonoBehaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    // The namespace that buttontest imports; its pointer events reach the script as button calls.
    public interface IEventSystemHandler
    {
    }
}
