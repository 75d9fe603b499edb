/*
 * Static drawing helpers: shift a colour's channels down or up by a fixed amount, test whether a
 * point lies strictly inside a rectangle, and draw a sunken-looking circle from concentric
 * two-tone arcs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
    public class Utility
    {

        /// <summary>
        /// Subtracts d from each channel and floors at 0; the result is opaque whatever the input
        /// alpha was. For example, (30,100,200) with d = 50 gives (0,50,150).
        /// </summary>
        public static Color getDarkColor(Color c, byte d)
        {
            byte r = 0;
            byte g = 0;
            byte b = 0;

            if (c.R > d)
                r = (byte)(c.R - d);

            if (c.G > d)
                g = (byte)(c.G - d);

            if (c.B > d)
                b = (byte)(c.B - d);

            Color darker = Color.FromArgb(r, g, b);

            return darker;
        }

        /// <summary>
        /// Adds d to each channel and caps at 255, also returning an opaque colour. For example,
        /// (220,100,250) with d = 50 gives (255,150,255).
        /// </summary>
        public static Color getLightColor(Color c, byte d)
        {
            byte r = 255;
            byte g = 255;
            byte b = 255;

            if (c.R + d < 255)
                r = (byte)(c.R + d);

            if (c.G + d < 255)
                g = (byte)(c.G + d);

            if (c.B + d < 255)
                b = (byte)(c.B + d);

            Color darker = Color.FromArgb(r, g, b);

            return darker;
        }

        public static bool isPointinRectangle(Point p, Rectangle r)
        {
            bool b = false;

            // The comparisons are strict, so a point on any edge counts as outside.
            if (p.X > r.X && p.X < (r.X + r.Width) && p.Y > r.Y && p.Y < (r.Y + r.Height))
                b = true;

            return b;
        }

        public static void DrawInsetCircle(ref Graphics g, Rectangle r, Pen p)
        {
            // The two tones are the pen colour shifted 50 each way.
            Pen dark = new Pen(getDarkColor(p.Color, 50));
            Pen light = new Pen(getLightColor(p.Color, 50));

            // One ring per pixel of pen width, each inset by one more pixel per side. The
            // lower-right half is drawn light and the upper-left half dark, so the circle looks
            // sunk in.
            for (int i = 0; i < p.Width; i++)
            {
                // Ring i is inset i pixels on each side, so its width and height shrink by 2i.
                Rectangle new_rec = new Rectangle(r.X + i, r.Y + i, r.Width - (i * 2), r.Height - (i * 2));
                g.DrawArc(light, new_rec, -45, 180);
                g.DrawArc(dark, new_rec, 135, 180);
            }
            dark.Dispose();
            light.Dispose();
        }
    }
}
