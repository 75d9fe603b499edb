/*
 * A panel that paints itself as an outlined box with a title in white near its top-left corner.
 * The designer half hooks Panel_Paint to the Paint event in InitializeComponent, and the
 * constructor runs that before turning on double buffering, so each repaint goes through
 * Panel_Paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORVOLIO.GUIComponents
{
    public partial class NotificationItemPanel : System.Windows.Forms.Panel
    {
        #region Private variables

        private Color tint_ = Color.Black;
        private string title_;

        #endregion

        #region External Properties

        public Color Tint
        {
            // Setting Tint invalidates the panel so it repaints.
            set { this.tint_ = value; this.Invalidate(); }
            get { return this.tint_; }
        }

        public string Title
        {
            get { return title_; }
            // Setting Title does not invalidate, so new text shows only on the next repaint.
            set { title_ = value; }
        }
        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NotificationItemPanel()
        {
            this.InitializeComponent();

            // Double buffering draws each paint off-screen first, which reduces flicker.
            this.DoubleBuffered = true;
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Draws the container
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color cForeColour = ColourScheme.ForeColour;
            Color cBackColour4 = ColourScheme.BackColour4;

            // The outline covers the whole client area from the origin.
            RectangleF rRect = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            using (Pen pOutline = new Pen(ColourScheme.BackColour3, (float)1.3))
            {
                using (Brush bshBackground = new SolidBrush(this.BackColor))
                {
                    Utilities.Rect(g, rRect, null, pOutline);
                }
            }
            using (Brush bshTitle = new SolidBrush(System.Drawing.Color.White))
            {
                // The title is drawn 10 pixels from the left and 5 from the top, in the panel's
                // own Font.
                g.DrawString(this.title_, this.Font, bshTitle, new PointF(10, 5));
            }
        }
        #endregion
    }
}
