/*
 * Draws a radio button entirely by hand. It copies the parent's painting beneath itself so it
 * looks see-through, then draws a 12-pixel circle, a filled dot when checked, and a caption with a
 * faint black shadow. The mouse handlers track hover in a flag and invalidate, and OnPaint reads
 * that flag together with Enabled to pick the caption colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace NORVOLIO.GUIComponents
{
    public partial class NORVOLIORadioButton: RadioButton
    {
        // Indicator that the pointer is currently over the radio button.
        bool m_MouseOver = false;
        // Opacity of the button caption.
        private int textAlpha_ = 255;

        public NORVOLIORadioButton() {
            InitializeComponent();
        }

        /// <summary>
        /// Paint order matters: the background comes first, then the circle, the dot and the
        /// caption, and each layer covers the one before it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent) {
            var g = pevent.Graphics;
            if (!this.Enabled) {
                var backColor = ColourScheme.BackColour4;
            }
            else if (m_MouseOver) {
                var backColor = Utilities.Lighten(ColourScheme.BackColour4, 1.3);
            }
            else {
                var backColor = ColourScheme.BackColour4;
            }

            var textColor = this.Enabled ? (m_MouseOver ? Utilities.Lighten(ColourScheme.ForeColour1, 1.6) : ColourScheme.ForeColour1) : Utilities.Lighten(ColourScheme.ForeColour, 0.5);

            RectangleF boundsF = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            DrawBackground(g);

            int scopeSize = 12;
            // Draw options scope.
            var scopeBounds = new Rectangle(0, (this.Height - scopeSize) / 2, scopeSize, scopeSize);
            int offset = 1;
            // The filled circle with its grey outline is shifted one pixel right and down from
            // scopeBounds, while the black outline drawn after it uses scopeBounds unshifted.
            var ellipseBounds = new Rectangle(scopeBounds.X + offset, scopeBounds.Y + offset, scopeSize, scopeSize);
            using (var brush = new System.Drawing.SolidBrush(ColourScheme.BackColour3)) {
                g.FillEllipse(brush, ellipseBounds);
            }
            using (var pen = new System.Drawing.Pen(ColourScheme.BackColour2)) {
                g.DrawEllipse(pen, ellipseBounds);
            }

            using (var pen = new System.Drawing.Pen(Color.Black)) {
                g.DrawEllipse(pen, scopeBounds);
            }

            if (this.Checked) {
                // Insetting 3 pixels on each side turns the 12-pixel scope into a 6 by 6 dot at
                // its centre; Width is used for both sides because the scope is square.
                var rect1 = new Rectangle(scopeBounds.X + 3, scopeBounds.Y + 3, scopeBounds.Width - 6, scopeBounds.Width - 6);
                using (var brush = new System.Drawing.SolidBrush(ColourScheme.ForeColour1)) {
                    g.FillEllipse(brush, rect1);
                }
            }

            // With scopeSize 12 the caption starts at x 17, and its y is the vertical middle; the
            // Center line alignment below centres the text on that point.
            PointF textPos = new PointF(scopeBounds.Right + 5, this.Height / 2);

            float dropShadowOffset = 0.5f;
            PointF textPos1 = new PointF(textPos.X + dropShadowOffset, textPos.Y + dropShadowOffset);

            var sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            // The shadow uses half the caption alpha (255 / 2 = 127 in integer division), sits
            // half a pixel right and down, and is drawn first so the caption covers it.
            using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(textAlpha_ /2, Color.Black))) {
                g.DrawString(this.Text, this.Font, brush, textPos1, sf);
            }

            using (var brush = new System.Drawing.SolidBrush(Color.FromArgb(textAlpha_, textColor))) {
                g.DrawString(this.Text, this.Font, brush, textPos, sf);
            }
            sf.Dispose();
        }

        /// <summary>
        /// Gives the look of transparency by having the parent paint its background and content
        /// into this control's Graphics.
        /// </summary>
        private void DrawBackground(Graphics g) {
            if (this.Parent != null) {
                Rectangle rect = new Rectangle(this.Left, this.Top, this.Width, this.Height);
                // Shifting by the control's position in the parent lines up the part of the
                // parent's drawing under this control with its client area, and the clip limits
                // drawing to that region.
                g.TranslateTransform(-rect.X, -rect.Y);
                try {
                    using (PaintEventArgs pe = new PaintEventArgs(g, rect)) {
                        pe.Graphics.SetClip(rect);
                        this.InvokePaintBackground(Parent, pe);
                        this.InvokePaint(Parent, pe);
                    }
                }
                finally {
                    // Undoing the shift in finally keeps the later circle and caption drawing in
                    // client coordinates even if the parent's painting throws.
                    g.TranslateTransform(+rect.X, +rect.Y);
                }
            }
            else {
                // With no parent there is nothing to copy, so the standard control colour fills
                // the client area.
                g.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
            }
        }

        protected override void OnMouseMove(MouseEventArgs mevent) {
            // Only the first move after entering repaints, so moving within the control does not
            // trigger a redraw on every event.
            if (!m_MouseOver) {
                m_MouseOver = true;
                this.Invalidate();
            }
            base.OnMouseMove(mevent);
        }

        protected override void OnMouseLeave(EventArgs eventargs) {
            // Clearing the flag and repainting restores the non-hover caption colour.
            m_MouseOver = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }
        
    }
}
