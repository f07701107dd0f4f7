namespace hdoplatform.domain
{
    /// <summary>
    /// Screen figures the GUI is scaled by, against the native 1024x768 design.
    /// </summary>
    public class GUIParameters
    {
        public float ASPECT;
        public float ScreenWidth;
        public TextParameters TextParams = new TextParameters();

        public class TextParameters
        {
            // The font resource that texts are measured with.
            public string DefaultFont = "Fonts/DefaultFont";
        }
    }
}
