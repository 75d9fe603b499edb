/*
 * Paints a check box entirely by hand. It first copies the parent's painting underneath itself so
 * the control looks transparent, then draws a 12-pixel square, a tick image when checked, and the
 * text with a soft shadow. Hover state from mouse move and leave lightens the text. A disabled
 * control fades its tick through an ImageAttributes that is built once in the constructor and
 * released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace NORVOLIO.GUIComponents
{
    public class NORVOLIOCheckBox : CheckBox
    {
        // Fields
        private bool m_MouseOver;
        private ImageAttributes iaDisabled_;
        private IContainer components;
        private int textAlpha_ = 0xff;

        // Methods
        public NORVOLIOCheckBox()
        {
            this.InitializeComponent();
            base.DoubleBuffered = true;
            // Identity colour matrix with the alpha factor set to 0.3, so an image drawn through
            // it keeps its colours at 30 percent opacity.
            ColorMatrix ClrMax = new ColorMatrix();
          
            ClrMax.Matrix33 = 0.3f; 
            iaDisabled_ = new ImageAttributes();
            iaDisabled_.SetColorMatrix(ClrMax);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Disabled takes precedence over hover. Enabled and hovered lightens ForeColour1 by
            // 1.6, enabled alone uses ForeColour1, and disabled lightens ForeColour by 0.5.
            Color forecolour = this.Enabled ? this.m_MouseOver ? Utilities.Lighten(ColourScheme.ForeColour1, 1.6) : ColourScheme.ForeColour1 : Utilities.Lighten(ColourScheme.ForeColour, 0.5);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;          
            this.DrawBackground(g);
            int checkWidth = 12;
            // Left-aligned and vertically centred; for a height of 18 the top is (18 - 12) / 2 =
            // 3.
            Rectangle checkRect = new Rectangle(0, (base.Height - checkWidth) / 2, checkWidth, checkWidth);
            int borderOffset = 1;
            // The same square shifted one pixel right and down and drawn under the black outline,
            // so only its right and bottom edges show past the black border.
            Rectangle tickRect = new Rectangle(checkRect.X + borderOffset, checkRect.Y + borderOffset, checkWidth, checkWidth);
           
            using (System.Drawing.SolidBrush b = new SolidBrush(ColourScheme.BackColour3))
                g.FillRectangle(b, tickRect);

            using (System.Drawing.Pen p = new Pen(ColourScheme.BackColour2))
                g.DrawRectangle(p, tickRect);

            using (System.Drawing.Pen p = new Pen(Color.Black))
                g.DrawRectangle(p, checkRect);

            if (this.Checked)
            {
                // The tick is drawn larger than the box and starts 3 pixels above it, so it
                // overhangs the top and right.
                Rectangle rectTick = new Rectangle(checkRect.X + 2, checkRect.Y - 3, checkRect.Width + 3, checkRect.Height + 2);
                g.DrawImage(Properties.Resources.tick, rectTick, 0, 0, Properties.Resources.tick.Width, Properties.Resources.tick.Height, GraphicsUnit.Pixel, this.Enabled ? null : iaDisabled_);
            }
            PointF textLocation = new PointF((float)(checkRect.Right + 5), (float)(base.Height / 2));

            PointF textShadowPoint = new PointF(textLocation.X + 0.5f, textLocation.Y + 0.5f);

            StringFormat fmt = new StringFormat();
            fmt.LineAlignment= StringAlignment.Center;

            // The shadow is drawn first, half a pixel down and right at half the text alpha (255 /
            // 2 = 127), and the text is drawn over it.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(textAlpha_ / 2, Color.Black)))
                g.DrawString(this.Text, this.Font, brush, textShadowPoint,fmt);

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(textAlpha_, forecolour)))
                g.DrawString(this.Text, this.Font, brush, textLocation,fmt);
            fmt.Dispose();
            
        }

        private void DrawBackground(Graphics g)
        {
            if (this.Parent == null)
            {
                g.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
            }
            else
            {
                // Bounds in the parent's coordinates. Shifting the origin by -Left and -Top makes
                // the parent's background and content paint so that the part under this control
                // lands at (0, 0). The finally block undoes the shift even if the parent's
                // painting throws.
                Rectangle rect = new Rectangle(this.Left, this.Top, this.Width, this.Height);
                g.TranslateTransform((float)-rect.X, (float)-rect.Y);
                try
                {
                    using (PaintEventArgs e = new PaintEventArgs(g,rect))
                    {
                        e.Graphics.SetClip(rect);
                        this.InvokePaintBackground(this.Parent, e);
                        this.InvokePaint(this.Parent, e);
                    }
                }
                finally
                {
                    g.TranslateTransform((float)rect.X, (float)rect.Y);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            // Only the first move after entering repaints, not every move.
            if (!this.m_MouseOver)
            {
                this.m_MouseOver = true;
                base.Invalidate();
            }
            base.OnMouseMove(mevent);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            this.m_MouseOver = false;
            base.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                iaDisabled_.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
