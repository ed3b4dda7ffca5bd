// Stand-in for Unity's UI widgets (UnityEngine.UI): they hold the state the scripts set and read;
// the host presses, toggles and drags them.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;

        /// <summary>Clamped to minValue..maxValue, as a default slider is.</summary>
        public float value
        {
            get { return current; }
            set { current = System.Math.Max(minValue, System.Math.Min(maxValue, value)); }
        }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
