/*
 * Colour values shared by the custom controls when they paint. They are static fields rather than
 * constants, so assigning one changes every later paint that reads it.
 */
using System.Drawing;

namespace NORVOLIO.GUIComponents
{
    static class ColourScheme
    {
        public static Color BackColour1 = Color.FromArgb(255, 72, 72, 72);
        public static Color BackColour2 = Color.FromArgb(255, 96, 96, 96);
        public static Color BackColour3 = Color.FromArgb(255, 56, 56, 56);
        public static Color BackColour4 = Color.FromArgb(255, 96, 96, 96);
        public static Color ForeColour = Color.FromArgb(255, 255, 255, 255);
        public static Color ForeColour1 = Color.FromArgb(255, 192, 192, 192);
        public static Color ForeColour2 = Color.FromArgb(255, 255, 255, 255);

        public static Color BorderColour = Color.LightGray;
    }
}
