// Stand-in for Unity's UI package (UnityEngine.UI): the Text, Image and CanvasScaler that the scripts
// set. They only keep their state, which the example's show command prints.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor = 1;
    }
}
