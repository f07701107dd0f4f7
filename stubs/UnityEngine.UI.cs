// A plain stand-in for Unity's UI (UnityEngine.UI): the Image and Text the game's scripts use.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);

        public void SetNativeSize()
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(mainTexture.width, mainTexture.height);
        }
    }

    public class Text : Component
    {
        public string text = string.Empty;
        public Font font;
        public FontStyle fontStyle;
        public int fontSize = 14;

        // No glyphs are measured: each character takes half the font size.
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
    }
}
