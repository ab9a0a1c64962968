// Stand-in for the Unity engine's UI types that src/ calls.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}
