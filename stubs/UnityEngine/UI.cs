// Stand-in for Unity's UI package, which is not rebuilt here: the fields the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
