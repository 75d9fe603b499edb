using System.Drawing;

namespace NORVOLIO.GUIComponents.Properties
{
    /// <summary>
    /// The images the controls draw, each read from a PNG embedded beside this class. The PNGs are
    /// placeholders of one flat colour until the art is supplied.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap tick
        {
            get { return new Bitmap(typeof(Resources), "tick.png"); }
        }

        internal static Bitmap CloseIcon
        {
            get { return new Bitmap(typeof(Resources), "CloseIcon.png"); }
        }

        internal static Bitmap closenew
        {
            get { return new Bitmap(typeof(Resources), "closenew.png"); }
        }

        internal static Bitmap closenew_active
        {
            get { return new Bitmap(typeof(Resources), "closenew_active.png"); }
        }

        internal static Bitmap triangle
        {
            get { return new Bitmap(typeof(Resources), "triangle.png"); }
        }

        internal static Bitmap InfoIcon
        {
            get { return new Bitmap(typeof(Resources), "InfoIcon.png"); }
        }

        internal static Bitmap WarningIcon
        {
            get { return new Bitmap(typeof(Resources), "WarningIcon.png"); }
        }

        internal static Bitmap QuestionIcon
        {
            get { return new Bitmap(typeof(Resources), "QuestionIcon.png"); }
        }
    }
}
