/*
 * Custom-paints a check box so it blends into its parent. Each paint first redraws the parent's
 * image under the control, then draws a 12-pixel box with an offset black outline, a tick bitmap
 * when checked, and text with a faint drop shadow. Mouse move and leave events flip a hover flag
 * that lightens the text colour and forces a repaint. When disabled, the tick is faded through an
 * alpha-scaling image attribute, which the constructor builds and Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using NORVOLIO.GUIComponents.Properties;

namespace NORVOLIO.GUIComponents
{
    public class NORVOLIOCheckBox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set on the first mouse move and cleared on leave; OnPaint reads it to pick the lighter
        /// text colour.
        /// </summary>
        private bool m_MouseOver;

        /// <summary>
        /// Alpha for the text; the shadow uses half of it, 255 / 2 = 127 by integer division.
        /// </summary>
        private int textAlpha_ = 255;

        /// <summary>
        /// Applied to the tick only when the control is disabled.
        /// </summary>
        private ImageAttributes iaDisabled_;

        public NORVOLIOCheckBox()
        {
            // A new ColorMatrix is the identity, so changing just the alpha scale keeps the
            // colours and draws at 30% opacity.
            ColorMatrix cmDisabled = new ColorMatrix();
            cmDisabled.Matrix33 = 0.3F;

            iaDisabled_ = new ImageAttributes();
            iaDisabled_.SetColorMatrix(cmDisabled);

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Cuts flicker, since every paint redraws the parent's image before the box and text.
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;

            // determine colours
            Color backColour = Enabled ? m_MouseOver
                ? Utilities.Lighten(ColourScheme.BackColour4, 1.3) : ColourScheme.BackColour4
                : ColourScheme.BackColour4;
            // Enabled and hovered lightens ForeColour1, enabled alone uses it as is, and disabled
            // lightens ForeColour instead.
            Color foreColour = Enabled ? m_MouseOver
                ? Utilities.Lighten(ColourScheme.ForeColour1, 1.6) : ColourScheme.ForeColour1
                : Utilities.Lighten(ColourScheme.ForeColour, 0.5);

            // set up rectangle
            System.Drawing.RectangleF baseRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            DrawBackground(g);

            // draw the box
            const int BOX_SIZE = 12;
            // Centred vertically: with Height 20 the box sits at y = (20 - 12) / 2 = 4.
            Rectangle shadowRect = new Rectangle(0, (Height - BOX_SIZE) / 2, BOX_SIZE, BOX_SIZE);
            const int SHADOW_OFF = 1;
            // Shifted one pixel down and right, so the black outline drawn later at shadowRect
            // shows as an edge on the upper-left.
            Rectangle boxRect = new Rectangle(
                shadowRect.X + SHADOW_OFF, shadowRect.Y + SHADOW_OFF, BOX_SIZE, BOX_SIZE);

            using (Brush backBrush = new SolidBrush(ColourScheme.BackColour3))
                g.FillRectangle(backBrush, boxRect);

            using (Pen backPen = new Pen(ColourScheme.BackColour2))
                g.DrawRectangle(backPen, boxRect);

            using(Pen shadowPen = new Pen(Color.Black))
                g.DrawRectangle(shadowPen, shadowRect);

            if (Checked)
            {
                // Larger than the box so the tick overhangs it: shadowRect (0,4,12,12) gives
                // (2,1,15,14).
                Rectangle tickRect = new Rectangle(
                    shadowRect.X + 2, shadowRect.Y - 3, shadowRect.Width + 3, shadowRect.Height + 2);

                // Null attributes draw the bitmap unchanged; when disabled, the 30% alpha matrix
                // fades it.
                g.DrawImage(Resources.tick, tickRect, 0, 0, Resources.tick.Width, Resources.tick.Height, GraphicsUnit.Pixel, Enabled ? null : iaDisabled_);
            }

            // do text
            PointF stringDrawPoint = new PointF(shadowRect.Right + 5, this.Height / 2);
            // Half-pixel offset for the shadow copy of the text.
            float off = 0.5f;
            PointF shadowStringDrawPoint = new PointF(stringDrawPoint.X + off, stringDrawPoint.Y + off);
            StringFormat format = new StringFormat();
            // Centres the text vertically on the point at half the control's height.
            format.LineAlignment = StringAlignment.Center;

            // The shadow is drawn first so the real text lands on top.
            using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(textAlpha_ / 2, Color.Black)))
                g.DrawString(Text, Font, shadowBrush, shadowStringDrawPoint, format);

            using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(textAlpha_, foreColour)))
                g.DrawString(Text, Font, textBrush, stringDrawPoint, format);
            format.Dispose();
        }

        /// <summary>
        /// Shifts the origin by the control's position so the parent's painting lines up under it,
        /// clipped to the control's bounds. The finally block restores the transform even if the
        /// parent's paint throws. With no parent, it fills with the system control colour.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            if (Parent != null)
            {
                Rectangle rect = new Rectangle(Left, Top, Width, Height);
                g.TranslateTransform(-rect.X, -rect.Y);
                try
                {
                    using (PaintEventArgs e = new PaintEventArgs(g, rect))
                    {
                        e.Graphics.SetClip(rect);

                        InvokePaintBackground(Parent, e);
                        InvokePaint(Parent, e);
                    }
                }
                finally
                {
                    g.TranslateTransform(rect.X, rect.Y);
                }
            }
            else
                g.FillRectangle(SystemBrushes.Control, ClientRectangle);
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            // Repaints only on the first move over the control, not on every mouse move.
            if (!m_MouseOver)
            {
                m_MouseOver = true;
                Invalidate();
            }

            base.OnMouseMove (mevent);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            m_MouseOver = false;
            Invalidate();

            base.OnMouseLeave (eventargs);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
                // The image attributes are released only on an explicit dispose, together with the
                // designer container.
                iaDisabled_.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
