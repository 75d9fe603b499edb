using System.Drawing;

namespace NORVOLIO.GUIComponents.Properties
{
    /// <summary>
    /// The images the controls draw, each read once from a PNG embedded beside this class and
    /// shared, so drawing one creates no new bitmap. The PNGs are placeholders of one flat colour
    /// until the art is supplied.
    /// </summary>
    internal static class Resources
    {
        private static readonly Bitmap tick_ = new Bitmap(typeof(Resources), "tick.png");
        private static readonly Bitmap closeIcon_ = new Bitmap(typeof(Resources), "CloseIcon.png");
        private static readonly Bitmap closenew_ = new Bitmap(typeof(Resources), "closenew.png");
        private static readonly Bitmap closenewActive_ = new Bitmap(typeof(Resources), "closenew_active.png");
        private static readonly Bitmap triangle_ = new Bitmap(typeof(Resources), "triangle.png");
        private static readonly Bitmap infoIcon_ = new Bitmap(typeof(Resources), "InfoIcon.png");
        private static readonly Bitmap warningIcon_ = new Bitmap(typeof(Resources), "WarningIcon.png");
        private static readonly Bitmap questionIcon_ = new Bitmap(typeof(Resources), "QuestionIcon.png");

        internal static Bitmap tick
        {
            get { return tick_; }
        }

        internal static Bitmap CloseIcon
        {
            get { return closeIcon_; }
        }

        internal static Bitmap closenew
        {
            get { return closenew_; }
        }

        internal static Bitmap closenew_active
        {
            get { return closenewActive_; }
        }

        internal static Bitmap triangle
        {
            get { return triangle_; }
        }

        internal static Bitmap InfoIcon
        {
            get { return infoIcon_; }
        }

        internal static Bitmap WarningIcon
        {
            get { return warningIcon_; }
        }

        internal static Bitmap QuestionIcon
        {
            get { return questionIcon_; }
        }
    }
}
