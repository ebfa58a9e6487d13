using System.Drawing;
using System.Net;

namespace Jaltevik
{
    public delegate void languageChangedEventHandler();

    /// <summary>
    /// The language of the texts; views re-apply their texts when it changes.
    /// </summary>
    public class Translations
    {
        public event languageChangedEventHandler LangChanged;

        private string language = "en";

        public string Language
        {
            get { return language; }
            set
            {
                language = value;
                if (LangChanged != null) LangChanged();
            }
        }
    }

    /// <summary>
    /// What the whole program shares: images, translations, the web proxy and the map mode.
    /// </summary>
    public static class Global
    {
        public static Translations Translations = new Translations();

        /// <summary>True while the user selects on the map; the web browser lets messages through.</summary>
        public static bool MakeSelection;

        /// <summary>The proxy for web requests; null connects directly.</summary>
        public static IWebProxy Proxy;

        public static Image[] Icons = LoadIcons();

        private static Image[] LoadIcons()
        {
            Image[] icons = new Image[13];
            icons[11] = LoadRessourceBitmap("expanded.png");
            icons[12] = LoadRessourceBitmap("collapsed.png");
            return icons;
        }

        public static Bitmap LoadRessourceBitmap(string name)
        {
            return new Bitmap(typeof(Global).Assembly.GetManifestResourceStream(name));
        }

        /// <summary>Draws the image scaled to the given height, keeping its aspect ratio.</summary>
        public static void PutImageTargetHeight(Graphics graphics, Image image, int x, int y, int height)
        {
            int width = image.Width * height / image.Height;
            graphics.DrawImage(image, new Rectangle(x, y, width, height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
        }
    }
}
