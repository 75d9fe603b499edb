/*
 * Draws a custom panel in one of two layouts, chosen by the Filled flag. Each property setter
 * stores its value and calls Invalidate, so Panel_Paint runs again with the new state. In filled
 * mode the whole client area gets a tinted vertical gradient and an outline, then optional top and
 * bottom text with a drop shadow, then a faint sheen over the upper part. In unfilled mode a
 * 24-pixel gradient header bar sits above a 5-pixel gradient strip, the body gets only an outline,
 * and the panel text is centred in the header.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace NORVOLIO.GUIComponents
{
    public class Panel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Drawn only when it differs from the empty string: top-left in filled mode, centred in
        /// the header bar in unfilled mode.
        /// </summary>
        private string text_;
        /// <summary>
        /// Used only in filled mode, where it is drawn against the bottom edge.
        /// </summary>
        private string bottomText_;
        /// <summary>
        /// Added channel by channel to the base background colour, so the default of black leaves
        /// that colour unchanged.
        /// </summary>
        private Color tint_ = Color.Black;
        private bool filled_ = true;
        private IContainer components = null;

        public Color Tint
        {
            get { return tint_; }
            // Invalidate queues a repaint, so the new value shows on the next Paint.
            set { tint_ = value; Invalidate(); }
        }

        public string PanelText
        {
            get { return text_; }
            set { text_ = value; Invalidate(); }
        }

        public string PanelBottomText
        {
            get { return bottomText_; }
            set { bottomText_ = value; Invalidate(); }
        }

        public bool Filled
        {
            get { return filled_; }
            set { filled_ = value; Invalidate(); }
        }

        public Panel()
        {
            InitializeComponent();
            // Double buffering avoids flicker, since each paint draws several overlapping layers.
            DoubleBuffered = true;
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            Color gradient_col_1 = ColourScheme.BackColour4;
            Color col2 = ColourScheme.ForeColour;
            RectangleF bounds = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
            // The header bar covers y 0 to 24; the strip below it covers y 24 to 29.
            int fill_height = 24;
            int line_height = 5;

            // Top bar...
            if (!filled_)
            {
                // The width is reduced by one so the strip stays inside the outline drawn later.
                Rectangle rect = new Rectangle(0, fill_height, ClientRectangle.Width - 1, line_height);
                using (var gradientBrush3 =
                    new System.Drawing.Drawing2D.LinearGradientBrush(
                        new Point(0, fill_height), 
                        new Point(0, fill_height + line_height), 
                            Utilities.Lighten(ColourScheme.BackColour3, 1.20f), ColourScheme.BackColour1))
                {
                  g.FillRectangle(gradientBrush3, rect);
                }
            }

            // Main background...
            using (Pen rectPen3 = new Pen(ColourScheme.BackColour3, 1.3f))
            {
                if (filled_)
                {
                    // Each channel sum is capped at 255 before the byte cast. For example, 200 +
                    // 100 = 300 becomes 255; without Math.Min, (byte)300 would wrap to 44.
                    byte r = (byte)Math.Min(255, gradient_col_1.R + Tint.R);
                    byte gr = (byte)Math.Min(255, gradient_col_1.G + Tint.G);
                    byte b = (byte)Math.Min(255, gradient_col_1.B + Tint.B);

                    Color gradient_col_1_tinted = Color.FromArgb(r, gr, b);
                    using (var gradientBrush1 = 
                        new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, 
                            Utilities.Lighten(gradient_col_1_tinted, 0.75f), 
                                Utilities.Lighten(gradient_col_1_tinted, 0.70f), 
                             System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                    {
                        // Fills the bounds with the gradient, which runs from one lightened shade
                        // at the top to the other at the bottom, and then outlines it with the
                        // pen.
                        Utilities.Rect(g, bounds, gradientBrush1, rectPen3);
                    }
                }
                else
                {
                     using (Brush solidBrush = new SolidBrush(BackColor))
                         Utilities.Rect(g, bounds, null, rectPen3);
                }
            }

            // Strings...
            if (filled_)
            {
                if (text_ != "")
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    // The text area is inset by 5 pixels on every side.
                    var textArea = new RectangleF(bounds.X + 5, bounds.Y + 5, bounds.Width - 10, bounds.Height - 10);

                    var textArea2 = textArea;
                    float offset = 1.0f;
                    // The shadow copy is shifted 1 pixel down and right and drawn first, so the
                    // real text lands on top of it.
                    textArea2.Offset(offset, offset);
                    using (var textShadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
                        g.DrawString(text_, Font, textShadowBrush, textArea2, sf);
                    using (var textBrush = new SolidBrush(ForeColor))
                        g.DrawString(text_, Font, textBrush, textArea, sf);
                    sf.Dispose();
                }

                if (bottomText_ != "")
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    // Far line alignment pins this text to the bottom of the inset area, while the
                    // panel text stays at the top.
                    sf.LineAlignment = StringAlignment.Far;
                    var textArea = new RectangleF(bounds.X + 5, bounds.Y + 5, bounds.Width - 10, bounds.Height - 10);

                    var textArea2 = textArea;
                    float offset = 1.0f;
                    textArea2.Offset(offset, offset);
                    using (var textShadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
                        g.DrawString(bottomText_, Font, textShadowBrush, textArea2, sf);
                    using (var textBrush = new SolidBrush(ForeColor))
                        g.DrawString(bottomText_, Font, textBrush, textArea, sf);
                    sf.Dispose();
                }

                // Sheen...
                var gloss = new RectangleF(bounds.X + 1, bounds.Y + 2, bounds.Width - 2, bounds.Height / 2.2f);
                // White at alpha 5 gives a very faint highlight; the header sheen uses alpha 10.
                using (var blackBrush = new SolidBrush(Color.FromArgb(5, 255, 255, 255)))
                    Utilities.Rect(g, gloss, blackBrush, null);
            }
            else
            {
                // Fill...
                Rectangle fill = new Rectangle(0, 0, ClientRectangle.Width - 1, fill_height);
                using (var fillBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point(0, fill.Height), ColourScheme.BackColour1, ColourScheme.BackColour2))
                   g.FillRectangle(fillBrush, fill);

                // Sheen...
                var gloss = new RectangleF(fill.X, fill.Y + 2, fill.Width, fill.Height / 2.2f);
                using (var blackBrush = new SolidBrush(Color.FromArgb(10, 255, 255, 255)))
                    Utilities.Rect(g, gloss, blackBrush, null);

                // Text...
                if (text_ != "")
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    var centerText = new RectangleF(fill.X, fill.Y, fill.Width, fill.Height);
                    float offset = 1.0f;
                    // Only the shadow rectangle is offset; the real text is drawn in the unshifted
                    // header rectangle.
                    centerText.Offset(offset, offset);
                    using (var textShadowBrush = new SolidBrush(Color.FromArgb(128, Color.Black)))
                        g.DrawString(text_, Font, textShadowBrush, centerText, sf);
                    using (var textBrush = new SolidBrush(ForeColor))
                        g.DrawString(text_, Font, textBrush, fill, sf);
                    sf.Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, and only if one was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wiring Panel_Paint to Paint here is what makes the control draw at all, so the
        /// constructor must call this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "Panel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.ResumeLayout(false);
        }
    }
}
