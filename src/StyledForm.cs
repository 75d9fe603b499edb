/*
 * Draws its own frame and title bar on a borderless form and supplies the moving, resizing and
 * closing that a system border would give. UpdateSize derives hit boxes from the current width:
 * the close box, the notifications triangle, the title bar and the bottom-right resize corner.
 * Mouse down decides from these what a press means, mouse move performs the drag or resize from
 * the state stored then, and mouse up ends both. Setters that change what the title bar shows call
 * Refresh so the change appears at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace NORVOLIO.GUIComponents
{
    public class StyledForm : Form
    {
        // Fields
        private Color titleBarTint_ = Color.Black;
        private Font titleFont_ = new Font("Tahoma", 10f);
        /// <summary>
        /// Title bar height of 24 pixels; the close and notifications boxes are squares of this
        /// size.
        /// </summary>
        private int titleBarHeight_ = 0x18;
        private int titleBarShadowHeight_ = 5;
        private bool notificationsVisible_;
        private bool notificationsEnabled_ = false;
        private bool hideOnCloseButtonClick_;
        private string infoText_;
        private Bitmap infoIcon_;
        /// <summary>
        /// The bottom-right zone in which a left press starts a resize when AllowResize is set.
        /// </summary>
        private Size resizePanelSize_ = new Size(50, 50);
        /// <summary>
        /// Form size when a resize began; the new size is this plus the cursor's travel since then.
        /// </summary>
        private int width_;
        private int height_;
        /// <summary>
        /// Holds two different things: while moving, the press point relative to the form; while
        /// resizing, the cursor's screen position at the press.
        /// </summary>
        private Point offsetPoint_;
        private bool isMoving_ = false;
        private bool isResizing_ = false;
        private Rectangle closeIconBoundingBox_;
        private Point closeIconPosition_;
        private Rectangle notificationsIconBoundingBox_;
        private bool infoVisible_ = true;
        private bool inCloseIcon_;
        private bool allowResize_;
        /// <summary>
        /// Created the first time notifications are enabled and never removed.
        /// </summary>
        NotificationPanel npNotifications = null;
        private IContainer components;

        public Color TitleBarTint
        {
            get { return titleBarTint_; }
            set { titleBarTint_ = value; Refresh(); }
        }

        public bool NotificationsEnabled
        {
            get { return notificationsEnabled_; }
            set
            {
                notificationsEnabled_ = value;
                // The first enabling creates the hidden panel that the triangle shows and hides.
                if (notificationsEnabled_ && npNotifications == null)
                {
                    npNotifications = new NotificationPanel();
                    // Placed just below the title bar.
                    npNotifications.Location = new Point(3, titleBarHeight_);
                    npNotifications.Size = new Size(400, 200);                
                    npNotifications.Visible = false;                
                    Controls.Add(npNotifications);
                }
            }
        }

        public bool HideOnCloseButtonClick
        {
            get { return hideOnCloseButtonClick_; }
            set
            {
                // When set, the close box hides the form instead of closing it, so the form can be
                // shown again.
                hideOnCloseButtonClick_ = value;
            }
        }

        public string InfoText
        {
            get { return infoText_; }
            set { infoText_ = value; Refresh(); }
        }

        public Bitmap InfoIcon
        {
            get { return infoIcon_; }
            set { infoIcon_ = value; Refresh(); }
        }

        public bool InfoVisible
        {
            get { return infoVisible_; }
            set { infoVisible_ = value; Refresh(); }
        }

        public bool AllowResize
        {
            get { return allowResize_; }
            // Checked only when a press starts, so clearing it does not stop a resize already
            // under way.
            set { allowResize_ = value; }
        }
        
        // Methods
        public StyledForm()
        {
            InitializeComponent();
            BackColor = ColourScheme.BackColour1;

               
                    // Needed because InitializeComponent attaches the Resize handler only after
                    // setting ClientSize, so the hit boxes would not otherwise match the starting
                    // width.
                    UpdateSize();
          

            MouseDown += new MouseEventHandler(StyledForm_MouseDown);
            MouseMove += new MouseEventHandler(StyledForm_MouseMove);
            MouseUp += new MouseEventHandler(StyledForm_MouseUp);
           
        }

        private void StyledForm_MouseUp(object sender, MouseEventArgs e)
        {
            isMoving_ = false;
            isResizing_ = false;
        }

        private void StyledForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (ControlBox)
            {
                if (closeIconBoundingBox_.Contains(e.Location))
                {
                    if (hideOnCloseButtonClick_)
                    {
                        Hide();
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            if (notificationsEnabled_)
            {
                if (notificationsIconBoundingBox_.Contains(e.Location))
                {
                    ToggleNotifications();
                }
            }

            // A left press anywhere in the top 24 pixels starts a drag; below that, only the
            // resize corner matters.
            if (e.Y < titleBarHeight_)
            {
                if (e.Button == MouseButtons.Left)
                {
                    offsetPoint_ = new Point(e.X, e.Y);
                    isMoving_ = true;
                }
            }
            else if (allowResize_)
            {
                // For a 400 by 300 form the press must have X >= 350 and Y >= 250.
                if ((e.X >= Width - resizePanelSize_.Width) && (e.Y >= Height - resizePanelSize_.Height) && e.Button == MouseButtons.Left)
                {
                    width_ = Width;
                    height_ = Height;
                    offsetPoint_ = new Point(Cursor.Position.X, Cursor.Position.Y);
                    isResizing_ = true;
                }
            }
        }

        private void StyledForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (ControlBox)
            {
                // Both branches invalidate the close box, so the normal or highlighted image is
                // repainted as the pointer enters or leaves.
                if (closeIconBoundingBox_.Contains(e.Location))
                {
                    inCloseIcon_ = true;
                    Invalidate(closeIconBoundingBox_);
                }
                else
                {
                    inCloseIcon_ = false;
                    Invalidate(closeIconBoundingBox_);
                }
            }
                
            if (isMoving_ && (e.Button == MouseButtons.Left))
            {
                Point point = Cursor.Position;
                // Keeps the grabbed point under the cursor: a press at (100, 10) in the form with
                // the cursor at screen (600, 300) places the form at (500, 290).
                point.Offset(-offsetPoint_.X, -offsetPoint_.Y);
                Location = point;
            }
            else if (isResizing_ && (e.Button == MouseButtons.Left))
            {
                Point point2;
                Point point = Cursor.Position;
                point2 = new Point(point.X, Cursor.Position.Y);
                point2.Offset(-offsetPoint_.X, -offsetPoint_.Y);
                // Starting at width 400 with the cursor at screen X 800, moving the cursor to 850
                // gives width 450; height follows the same way.
                Width = width_ + point2.X;
                Height = height_ + point2.Y;
                UpdateSize();
            }
        }

        private void UpdateSize()
        {
            // The close box is the rightmost 24 by 24 square of the title bar and the
            // notifications box is the leftmost; both must be recomputed whenever Width changes.
            closeIconBoundingBox_ = new Rectangle(Width - titleBarHeight_, 0, titleBarHeight_, titleBarHeight_);
            notificationsIconBoundingBox_ = new Rectangle(0, 0, titleBarHeight_, titleBarHeight_);
            Size sz = Properties.Resources.CloseIcon.Size;
            
            // Centres the close icon in its box; for a 16 by 16 icon the point is (Width - 20, 4).
            closeIconPosition_ = new Point(Width - (this.closeIconBoundingBox_.Width + sz.Width) / 2, (this.closeIconBoundingBox_.Height - sz.Height) / 2);
            Invalidate();
        }

        private Color ApplyTint(Color color, Color tint)
        {
            // Black means no tint. Otherwise each channel is added and capped at 255, and the
            // result is opaque: (64, 64, 64) tinted by (0, 0, 100) gives (64, 64, 164), while 200
            // + 100 in one channel gives 255.
            if (tint == Color.Black)
            {
                return color;
            }
            byte r = (byte) Math.Min(0xff, color.R + tint.R);
            byte g = (byte) Math.Min(0xff, color.G + tint.G);
            byte b = (byte) Math.Min(0xff, color.B + tint.B);
            return Color.FromArgb(r, g, b);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen = new Pen(ColourScheme.BorderColour, 2f);
            Rectangle rectangle = new Rectangle(0, 0, Width, Height);
            g.DrawRectangle(pen, rectangle);     
            pen.Dispose();
           
            Rectangle clipRect = new Rectangle(0, 0, Width, Height);
            // Clipping one pixel in on every side keeps the title-bar fills off the outer ring of
            // the border just drawn.
            clipRect.Inflate(new Size(-1, -1));
            g.SetClip(clipRect);

            Rectangle TitlebarBackground = new Rectangle(0, 0, Width, titleBarHeight_);
            LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, TitlebarBackground.Height), ApplyTint(ColourScheme.BackColour1, titleBarTint_), ApplyTint(ColourScheme.BackColour2, titleBarTint_));
            g.FillRectangle(brush, TitlebarBackground);            
            brush.Dispose();

            //Drop Shadow
            Rectangle rectTitleBarShadow = new Rectangle(0, titleBarHeight_, Width, titleBarShadowHeight_);
            // Five-pixel shadow under the title bar that fades from a lightened BackColour3 into
            // the form colour.
            LinearGradientBrush shadowBrush = new LinearGradientBrush(new Point(0, titleBarHeight_), new Point(0, titleBarHeight_ + titleBarShadowHeight_), Utilities.Lighten(ColourScheme.BackColour3, 1.2), ColourScheme.BackColour1);
            g.FillRectangle(shadowBrush, rectTitleBarShadow);
            shadowBrush.Dispose();

            // A faint white strip over the top of the title bar, 24 / 2.2, or about 11 pixels,
            // high.
            RectangleF rect = new RectangleF(TitlebarBackground.X + 1, TitlebarBackground.Y + 2, TitlebarBackground.Width - 2, TitlebarBackground.Height / 2.2f);

            using (SolidBrush b = new SolidBrush(Color.FromArgb(15, 255, 255, 255)))
            {
                Utilities.Rect(g, rect, b, null);
            }

            InterpolationMode model = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.High;

            if (ControlBox)
            {
                int pad = 4;
               
                // Inset 4 on each side fits the close image into 16 by 16 within the 24-pixel box.
                Rectangle closeRect = new Rectangle(closeIconBoundingBox_.X + pad, closeIconBoundingBox_.Y + pad, closeIconBoundingBox_.Width - pad * 2, closeIconBoundingBox_.Height - pad * 2);
                if (!inCloseIcon_)
                {
                    g.DrawImage(Properties.Resources.closenew, closeRect, new Rectangle(new Point(0, 0), Properties.Resources.closenew.Size), GraphicsUnit.Pixel);
                }
                else
                {
                    g.DrawImage(Properties.Resources.closenew_active, closeRect, new Rectangle(new Point(0, 0), Properties.Resources.closenew_active.Size), GraphicsUnit.Pixel);
                }
               
            }

            // Starts as a margin width and becomes an x coordinate below.
            int rightMargin = 15;

            if (infoVisible_)
            {
                if (infoIcon_ != null)
                {
                    // The info icon is 14 pixels square. With Width 400 the close box starts at
                    // 376, so the icon starts at 376 - 15 - 14 = 347 and the info text must end at
                    // 342.
                    int infoX = (closeIconBoundingBox_.X - rightMargin) - (titleBarHeight_ - 10);
                    Rectangle infoRect = new Rectangle(infoX, 5, titleBarHeight_ - 10, titleBarHeight_ - 10);
                    g.DrawImage(infoIcon_, infoRect, new Rectangle(new Point(0, 0), infoIcon_.Size), GraphicsUnit.Pixel);
                    // From here rightMargin is an x coordinate: the right edge of the info text, 5
                    // pixels left of the icon, or without one 15 pixels left of the close box.
                    rightMargin = infoRect.X - 5;
                }
                else
                {
                    rightMargin = closeIconBoundingBox_.X - rightMargin;
                }
            }

            if (notificationsEnabled_)
            {
                int pad = 6;
                // An inset of 6 gives a 12 by 12 triangle at (6, 6), centred on (12, 12).
                Rectangle notificationRect = new Rectangle(notificationsIconBoundingBox_.X + pad, notificationsIconBoundingBox_.Y + pad, notificationsIconBoundingBox_.Width - pad * 2, notificationsIconBoundingBox_.Height - pad * 2);

                float centreX = notificationRect.X + notificationRect.Width / 2;
                float centreY = notificationRect.Y + notificationRect.Height / 2;

                // The arrow is rotated 90 degrees about its own centre while the panel is visible;
                // the transform saved here is put back after it, keeping any shift a child control
                // painting this form as its background has made.
                Matrix transform = g.Transform;
                if (npNotifications != null && npNotifications.Visible)
                {
                    g.TranslateTransform(centreX, centreY);
                    g.RotateTransform(90);
                    g.TranslateTransform(-centreX, -centreY);
                }

                g.DrawImage(Properties.Resources.triangle, notificationRect, new Rectangle(new Point(0, 0), Properties.Resources.triangle.Size), GraphicsUnit.Pixel);
                g.Transform = transform;
                
            }

            

            Brush textBrush = new SolidBrush(Color.White);
            {
                Rectangle rect2 = new Rectangle(0, 0, Width, titleBarHeight_);
                StringFormat fmt = new StringFormat();

                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Center;

                if (infoVisible_ && !string.IsNullOrEmpty(infoText_))
                {
                    // The info text takes a third of the client width, ends at rightMargin and is
                    // right-aligned. With client width 400 and rightMargin 342 it spans 209 to
                    // 342, at 0.8 times the title font size.
                    int infoX = rightMargin - this.ClientRectangle.Width / 3;
                    Rectangle infoRect = new Rectangle(infoX, 0, rightMargin - infoX, titleBarHeight_);
                    fmt.Alignment = StringAlignment.Far;
                    Font f = new Font(titleFont_.FontFamily, (float)(titleFont_.Size * 0.8));
                    g.DrawString(infoText_, f, textBrush, infoRect, fmt);
                    f.Dispose();
                }

                g.InterpolationMode = model;
                fmt.Alignment = StringAlignment.Center;
                // The title is centred across the whole bar, not between the icons.
                g.DrawString(Text, titleFont_, textBrush, rect2, fmt);
                fmt.Dispose();
            }
            textBrush.Dispose();
        }

        private void StyledForm_Resize(object sender, EventArgs e)
        {
            	UpdateSize();
        }

        private void ToggleNotifications()
        {
            
            // Reached only while notifications are enabled, so the panel made by that setter
            // exists. Refresh repaints at once so the triangle turns to match.
            npNotifications.Visible = !npNotifications.Visible;
           
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// FormBorderStyle None removes the system border and title bar that this class draws and
        /// handles itself. The constructor replaces the BackColor set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StyledForm";
            this.Text = "StyledForm";
            this.Resize += new System.EventHandler(this.StyledForm_Resize);
            this.ResumeLayout(false);
        }
    }
}
