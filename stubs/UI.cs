// Stand-in for the Unity engine's UnityEngine.UI Text, Image and Slider: values only, nothing drawn.
namespace UnityEngine.UI
{
    /// <summary>A label.</summary>
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    /// <summary>A picture.</summary>
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>A slider.</summary>
    public class Slider : Behaviour
    {
        public float value;
    }
}
