/*
 * Draws a custom push button over the standard Windows Forms button. OnPaint builds each frame
 * from the shared ColourScheme, the tint, an optional image, an optional progress bar, shadowed
 * text and a note giving the disabled reason. The mouse overrides record hover, press and whether
 * a held press is still inside the control. OnPaint reads these flags, flipped by Inverted, to
 * choose between the pressed and raised looks. Every property setter except DisabledReasonText
 * repaints after storing its value. The faded-image attributes are built in the constructor and
 * released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace NORVOLIO.GUIComponents
{
	/// <summary>
	/// The designer attributes make Text the property selected first in the property grid, and make
	/// Click the event created when the control is double-clicked in the designer.
	/// </summary>
	[DefaultProperty("Text")]
	[DefaultEvent("Click")]
	public class Button : System.Windows.Forms.Button	
	{	
		private System.ComponentModel.Container components;

		/// <summary>
		/// Added to the background colour channel by channel when painting; the default black adds
		/// zero, so the scheme colour is left unchanged.
		/// </summary>
		private Color tint_ = Color.Black;
		/// <summary>
		/// Size the Image is scaled to when drawn, whatever its own pixel size.
		/// </summary>
		private Size  imageSize_ = new Size(32,32);
		private bool  progressBar_ = false;
		/// <summary>
		/// Read as a percentage of the bar's inner width, so 50 fills half of it.
		/// </summary>
		private int   progressValue_ = 50;
		/// <summary>
		/// Alpha for the text, with half of it used for the shadow; it must stay within 0–255
		/// because Color.FromArgb throws outside that range.
		/// </summary>
		private int   textAlpha_ = 255;
		/// <summary>
		/// Shown only while the button is disabled and the text is non-empty; the setter does not
		/// repaint, so a new value appears at the next paint.
		/// </summary>
		private string disabledReason_ = null;
		
		/// <summary>
		/// Scales each pixel's alpha to 30% so the image looks faded while the button is disabled.
		/// </summary>
		private ImageAttributes iaDisabled_;

		#region Properties
		/// <summary>
		/// Get or set the tint of the image
		/// </summary>
		public Color Tint 
		{
			get
			{
				return tint_;
			}
			set
			{
				tint_ = value;
				// Refresh repaints at once rather than waiting for the next paint cycle, as
				// Invalidate does.
				Refresh();
			}
		}	
		
		/// <summary>
		/// Get or set the size of the image
		/// </summary>
		public Size ImageSize 
		{
			get
			{
				return imageSize_;
			}
			set
			{
				imageSize_ = value;
				Refresh();
			}
		}	
		
		/// <summary>
		/// Get or set whether to show the progress bar / indicator of the button
		/// </summary>
		[DefaultValue(false)]
		public bool ProgressBar 
		{
			get
			{
				return progressBar_;
			}
			set
			{
				progressBar_ = value;
				Refresh();
			}
		}	
		
		/// <summary>
		/// Get or set the progress value of the progress bar of the button
		/// </summary>
		[DefaultValue(50)]
		public int ProgressValue
		{
			get
			{
				return progressValue_;
			}
			set
			{
				progressValue_ = value;
				Refresh();
			}
		}

		/// <summary>
		/// Get or set the reason why the button is disabled
		/// </summary>
		public string DisabledReasonText
		{
			get
			{
				return disabledReason_;
			}
			set
			{
				disabledReason_ = value;
			}
		}

		#endregion
		/// <summary>
		/// Initialize the control.
		/// </summary>
		public Button()
		{
			InitializeComponent();

			// Double buffering avoids flicker, because OnPaint draws several overlapping layers on
			// each frame.
			this.DoubleBuffered = true;

			ColorMatrix cm = new ColorMatrix();
			// A new ColorMatrix is the identity, so setting Matrix33 alone changes only alpha: a
			// pixel with alpha 255 is drawn at about 76.
			cm.Matrix33 = 0.3f;

			iaDisabled_ = new ImageAttributes();
			iaDisabled_.SetColorMatrix(cm);
		}	
		
		/// <summary>
		/// Chained to the parameterless constructor, so the image attributes exist before the text
		/// is set.
		/// </summary>
		public Button(string text) : this()
		{
			Text = text;
		}			
		
		/// <summary>
		/// Subscribes the handler once the text constructor has run; more handlers can still be
		/// added to Click later.
		/// </summary>
		public Button(string text, EventHandler clickhandler) : this(text)
		{
			Click += clickhandler;
		}			

		/// <summary>
		/// Exposes the protected ProcessMnemonic so that other code can pass this button a
		/// character. If the character matches the button's mnemonic, the base class handles it and
		/// the method returns true.
		/// </summary>
		public bool FireMnemonic(char CharCode)
		{
			return ProcessMnemonic(CharCode);
		}

		private bool inverted_;
		/// <summary>
		/// When true, the pressed and raised looks are swapped: the button paints as pressed while
		/// untouched and as raised while held.
		/// </summary>
		public bool Inverted
		{
			set
			{
				inverted_ = value;
				Invalidate();
			}
			get
			{
				return inverted_;
			}
		}

		public int TextAlpha
		{
			set
			{
				textAlpha_ = value;
				Invalidate();
			}
			get
			{
				return textAlpha_;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Hovering brightens the background by 1.3 and the text by 1.6; a disabled button
			// keeps the plain background and dims the text by 0.5.
			Color backColour = Enabled ? (m_MouseOver ? Utilities.Lighten(ColourScheme.BackColour4, 1.3) : ColourScheme.BackColour4) : ColourScheme.BackColour4;
			Color foreColour = Enabled ? (m_MouseOver ? Utilities.Lighten(ColourScheme.ForeColour, 1.6) : ColourScheme.ForeColour) : Utilities.Lighten(ColourScheme.ForeColour, 0.5);

			RectangleF rect = new Rectangle(0, 0, ClientRectangle.Width , ClientRectangle.Height );
			if (Enabled)
			{
				if (IsDefault)
				{
					backColour = Utilities.Lighten(backColour, 1.0);
				}
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			// The pressed look needs both a held button and the pointer still inside, so dragging
			// out while holding shows the raised look.
			bool mouseDown = (m_MouseDown && m_MouseDownInRect);
			if (inverted_) mouseDown = !mouseDown;

			if (mouseDown)
			{
				// Each channel is the sum of background and tint, capped at 255 before the byte
				// cast: R 200 plus tint R 100 gives 255 rather than the wrapped value 44.
				byte r = (byte)Math.Min(255, backColour.R + Tint.R);
				byte gr = (byte)Math.Min(255, backColour.G + Tint.G);
				byte b = (byte)Math.Min(255, backColour.B + Tint.B);
				Color backColourNew = Color.FromArgb(r,gr,b);

				// The pressed gradient runs from a 0.4-lightened top to the full colour at the
				// bottom, the reverse of the raised gradient, which makes the face look sunken.
				using (Pen p = new Pen(ColourScheme.BackColour3, 1.3f))
				using (LinearGradientBrush l = new LinearGradientBrush(ClientRectangle,
						Utilities.Lighten(backColourNew, 0.4),
						backColourNew,
						LinearGradientMode.Vertical))
				{							
					Utilities.Rect(g, rect, l, p);
				}
			}
			else
			{
				byte r = (byte)Math.Min(255, backColour.R + Tint.R);
				byte gr = (byte)Math.Min(255, backColour.G + Tint.G);
				byte b = (byte)Math.Min(255, backColour.B + Tint.B);
				Color backColourNew = Color.FromArgb(r,gr,b);

				using (Pen p = new Pen(ColourScheme.BackColour3, 1.3f))
				using (LinearGradientBrush l = new LinearGradientBrush(ClientRectangle,
						   backColourNew,
						   Utilities.Lighten(backColourNew, 0.6),
						   LinearGradientMode.Vertical))
				{
					Utilities.Rect(g, rect, l, p);
				}
			}

			// Pressed draws a faint highlight over the lower half; raised draws a slightly
			// stronger one starting near the top. Both cover about 45% of the height (height /
			// 2.2).
			if (mouseDown)
			{
				var lowerRect = new RectangleF(
					rect.X + 1, 
					rect.Height * 0.5f, 
					rect.Width - 2, 
					rect.Height / 2.2f);

				using (var brush = new SolidBrush(Color.FromArgb(5, 255, 255, 255)))
				{
					Utilities.Rect(g, lowerRect, brush, null);
				}
			}
			else
			{
				var lowerRect = new RectangleF(
					rect.X + 1, 
					rect.Y + 2, 
					rect.Width - 2,
					rect.Height / 2.2f);

				using (var brush = new SolidBrush(Color.FromArgb(10, 255, 255, 255)))
				{
					Utilities.Rect(g, lowerRect, brush, null);
				}
			}
			
			RectangleF textRenderRect = rect;
			// The image is centred vertically, 8 px from the left, and the text starts 8 px past
			// it: a 32-wide image ends at 40, so the text runs from 48 with width Width − 48.
			if (Image != null)
			{
				//render image
				int imgTop = (Height-imageSize_.Height)/2;
				int imgHeight = imageSize_.Height;
				int imgWidth = imageSize_.Width;
				Rectangle imgDest = new Rectangle(8, imgTop, imgWidth, imgHeight);
				g.InterpolationMode = InterpolationMode.High;
				// Disabled buttons draw the image through iaDisabled_, which fades it; passing
				// null draws it unchanged.
				g.DrawImage(Image, imgDest, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, 
					Enabled ? null /*normal colours*/ : iaDisabled_ );
				int textLeft = imgDest.Right + 8;
				textRenderRect = new RectangleF(textLeft, textRenderRect.Top, textRenderRect.Width - (textLeft), textRenderRect.Height);
			}

			var fmt = new StringFormat();
			// Show underlines the ampersand-marked mnemonic character instead of printing the
			// ampersand.
			fmt.HotkeyPrefix = HotkeyPrefix.Show;

			fmt.Alignment = StringAlignment.Center;
			fmt.LineAlignment = StringAlignment.Center;
			// The text keeps the top half and the bar sits 4 px below it, inset 4 px on each side
			// and 12 px tall. The text is pushed to the bottom of its half so it sits just above
			// the bar.
			if (progressBar_)
			{
				textRenderRect.Height /= 2;
				var progressBarRect = new Rectangle((int)textRenderRect.X + 4, (int)textRenderRect.Bottom + 4, (int)textRenderRect.Width - 8, 12);
				using (var framePen = new Pen(Color.FromArgb(192, 128, 128, 128)))
				{
					g.DrawRectangle(framePen, progressBarRect);
				}

				// The fill is the bar's inner width times value / 100: a 100-wide bar at 50 gives
				// (100 − 4) × 0.5 = 48 px.
				double pcent = (double)progressValue_ / 100; 

				var progressRect = new Rectangle(
					(int)(progressBarRect.Left + 2), 
					(int)(progressBarRect.Top + 2), 
					(int)((progressBarRect.Width - 4) * pcent), 
					progressBarRect.Height - 4);

				using (var brush = new SolidBrush(Color.FromArgb(192, 224, 224, 224)))
				{
					g.FillRectangle(brush, progressRect);
				}

				fmt.LineAlignment = StringAlignment.Far;
			}

			var strRect = new RectangleF(textRenderRect.Left, textRenderRect.Top, textRenderRect.Width, textRenderRect.Height);
			// The shadow is drawn first, half a pixel down and right, in black at half the text
			// alpha; the text is then drawn over it.
			float offset = 0.5f; //to avoid fuzzy drawing
			
			var strShadowRect = new RectangleF(
				strRect.X + offset, 
				strRect.Y + offset, 
				strRect.Width, 
				strRect.Height
				);

			using (var brush = new SolidBrush(Color.FromArgb(textAlpha_ / 2, Color.Black)))
			{
				g.DrawString(Text, Font, brush, strShadowRect, fmt);
			}
			
			using (var brush = new SolidBrush(Color.FromArgb(textAlpha_, foreColour)))
			{
				g.DrawString(Text, Font, brush, strRect, fmt);
			}
			fmt.Dispose();

			// The reason is measured in a 6-point font and placed so that its box ends 1 px inside
			// the bottom-right corner.
			if (!string.IsNullOrEmpty(disabledReason_) && !Enabled)
			{
				using (var disabledReasonFont = new Font("Tahoma", 6))
				{
					using (var disabledReasonBrush = new SolidBrush(Color.FromArgb(224, foreColour)))
					{
						var strSize = g.MeasureString(disabledReason_, disabledReasonFont);
						var bounds = ClientRectangle;
						var textPosition = new RectangleF(bounds.Right - strSize.Width - 1, ClientRectangle.Bottom - strSize.Height - 1, strSize.Width, strSize.Height);
						g.DrawString(disabledReason_, disabledReasonFont, disabledReasonBrush, textPosition);
					}
				}
			}

		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
		}

		private void DrawBackground(Graphics g)
		{
			if(Parent != null)
			{
				Rectangle rect = new Rectangle(Left, Top, Width, Height);
				g.TranslateTransform(-rect.X, -rect.Y);
				try
				{
					using(PaintEventArgs e = new PaintEventArgs(g, rect))
					{
						e.Graphics.SetClip(rect);
						this.InvokePaintBackground(Parent, e);
						this.InvokePaint(Parent, e);
					}
				}
				finally
				{
					g.TranslateTransform(rect.X, rect.Y);
				}
			}
			else
			{
				g.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
			}
		}
		#region VARS
		//Vars to hold the button state
		bool m_MouseOver;
		bool m_MouseDown;
		bool m_MouseDownInRect;
		#endregion

		#region Events

		/// <summary>
		/// Hover changes the colours, so entering and leaving both repaint.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			m_MouseOver = true;
			base.OnMouseEnter (e);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_MouseOver = false;
			base.OnMouseLeave (e);
			Invalidate();
		}

		/// <summary>
		/// Setting both flags marks a press that starts inside the control; OnMouseUp clears them
		/// wherever the pointer is.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_MouseDown = true;
			m_MouseDownInRect = true;
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_MouseDown = false;
			m_MouseDownInRect = false;
			base.OnMouseUp (e);
		}

		/// <summary>
		/// While any button is held, tracks whether the pointer is still inside; when no button is
		/// held the flag is cleared.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			m_MouseDownInRect = e.Button != MouseButtons.None ? ClientRectangle.Contains(e.Location) : false;
			base.OnMouseMove(e);
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The image attributes wrap a GDI+ object created in the constructor, so they are
				// released along with the control.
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
			this.SuspendLayout();
			// 
			// Button
			// 
			this.ResumeLayout(false);

		}
		#endregion
 
	}
}
