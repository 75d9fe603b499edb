using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The controls share one X display and the dialogs run modal loops: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORVOLIO.GUIComponents.Tests
{
    internal static class TestHelpers
    {
        /// <summary>
        /// Paints the control, as its own Paint would, into a bitmap of its size.
        /// </summary>
        public static Bitmap Paint(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>
        /// Counts the pixels inside area for which match holds.
        /// </summary>
        public static int Count(Bitmap bitmap, Rectangle area, Func<Color, bool> match)
        {
            int count = 0;
            area.Intersect(new Rectangle(Point.Empty, bitmap.Size));
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bitmap.GetPixel(x, y)))
                        count++;
            return count;
        }

        public static int Count(Bitmap bitmap, Func<Color, bool> match)
        {
            return Count(bitmap, new Rectangle(Point.Empty, bitmap.Size), match);
        }

        public static bool Same(Color a, Color b)
        {
            return a.ToArgb() == b.ToArgb();
        }

        public static bool Differ(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (!Same(a.GetPixel(x, y), b.GetPixel(x, y)))
                        return true;
            return false;
        }

        /// <summary>
        /// Runs answer on the next form of type T to show, from inside its modal loop: for dialogs
        /// that a static call creates and shows. Forms open already, left by a failed test, are
        /// passed over.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var open = Application.OpenForms.OfType<T>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !open.Contains(f));
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }
    }
}
