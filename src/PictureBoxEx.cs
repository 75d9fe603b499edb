/*
 * A PictureBox that can draw a translucent border over its image. When BorderColor holds a colour,
 * OnPaint lets the base class draw the image first and then strokes a rectangle along the client
 * area edges. A null BorderColor, the default, leaves painting unchanged. Setting BorderColor does
 * not invalidate, so a new colour appears only on the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
    public class PictureBoxEx : System.Windows.Forms.PictureBox
    {
        #region Private variables

        private IContainer components = null;
        private System.Drawing.Color? borderColor_ = null;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBoxEx
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region External Properties

        /// <summary>
        /// Border colour for the control
        /// </summary>
        public Color? BorderColor
        {
            set { this.borderColor_ = value; }
            get { return this.borderColor_; }
        }

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Called when the control is being painted
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paint runs first so the border is drawn on top of the image.
            base.OnPaint(pe);

            if (this.borderColor_ != null)
            {
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                // The pen is centred on the client edges, so about half of its 4-pixel width falls
                // outside the drawable area.
                path.AddRectangle(this.ClientRectangle);

                // FromArgb swaps the colour's alpha for 192 of 255, about 75% opaque, so the image
                // shows through the border.
                using (Pen pen = new Pen(System.Drawing.Color.FromArgb(192, (Color)this.borderColor_), 4))
                {
                    pe.Graphics.DrawPath(pen, path);
                }
                path.Dispose();
            }
        }

        #endregion
    }
}
