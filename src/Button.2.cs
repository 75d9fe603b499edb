/*
 * Draws a flat tinted button entirely in OnPaint. It paints a two-colour vertical gradient with a
 * faint white highlight band, an optional image on the left drawn at ImageSize, shadowed text, an
 * optional progress bar and, when disabled, a small caption giving the reason. The mouse overrides
 * keep hover and pressed-inside flags that OnPaint reads, and Inverted swaps the pressed and
 * released looks. Every constructor chains to the parameterless one, which builds the faded-image
 * attributes that OnPaint uses and Dispose releases.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace NORVOLIO.GUIComponents
{
	[DefaultEvent("Click")]
	[DefaultProperty("Text")] 
	public class Button : System.Windows.Forms.Button
	{
		// Private Data
		#region Private Data

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Added channel by channel to the background colour and clamped at 255, so the default of
		/// black leaves the background unchanged.
		/// </summary>
		private Color tint_ = Color.Black;
		/// <summary>
		/// The image is always scaled to this size, whatever its own pixel dimensions.
		/// </summary>
		private Size imageSize_ = new Size(32, 32);
		/// <summary>
		/// Alpha of the main text; the shadow is drawn at half this value.
		/// </summary>
		private int textAlpha_ = 255;

		#endregion
		// Construction/Destruction
		#region Construction/Destruction

		public Button()
		{
			InitializeComponent();

			// Turn on double buffering - stops flicker
			DoubleBuffered = true;

			// Create color and alpha modifying matrix
			ColorMatrix cm = new ColorMatrix();

			// Set alpha (elem -> row 3 column 3) to partial alpha
			cm.Matrix33 = 0.3f;

			// The colour matrix multiplies image alpha by 0.3. OnPaint passes these attributes
			// only when Enabled is false, so a disabled button shows a faded image.
			iaDisabled_ = new ImageAttributes();
			iaDisabled_.SetColorMatrix(cm);
		}

		public Button(string text) : this()
		{
			Text = text;
		}

		/// <summary>
		/// The click handler is subscribed only after the parameterless and text constructors have
		/// run.
		/// </summary>
		public Button(string text, EventHandler clickhandler)
			: this(text)
		{
			Click += clickhandler;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Never null here, because every constructor path reaches the parameterless
				// constructor that creates it.
				iaDisabled_.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Exposes the protected ProcessMnemonic so outside code can fire this button's mnemonic.
		/// It returns true when the character was handled as a mnemonic.
		/// </summary>
		public bool FireMnemonic(char CharCode)
		{
			return ProcessMnemonic(CharCode);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			ResumeLayout(false);
		}
		#endregion

		#endregion
		// Properties
		#region Properties
		public Color Tint
		{
			get { return tint_; }
			// Refresh repaints at once. Inverted and TextAlpha only Invalidate, which queues the
			// repaint.
			set { tint_ = value; Refresh(); }
		}
		public Size ImageSize
		{
			get { return imageSize_; }
			set { imageSize_ = value; Refresh(); }
		}
		[DefaultValue(false)]
		public bool ProgressBar
		{
			get { return progressBar_; }
			set { progressBar_ = value; Refresh(); }
		}
		/// <summary>
		/// Read as a percentage of the bar's inner width, so 50 fills half of it.
		/// </summary>
		[DefaultValue(50)]
		public int ProgressValue
		{
			get { return progressValue_; }
			set { progressValue_ = value; Refresh(); }
		}
		public string DisabledReasonText
		{
			get { return disabledReason_; }
			// No repaint here; the text shows on the next paint while the button is disabled.
			set { disabledReason_ = value; }
		}
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Button"/> is inverted.
        /// </summary>
        /// <value><c>true</c> if inverted; otherwise, <c>false</c>.</value>
		public bool Inverted
		{
			get { return inverted_; }
			set { inverted_ = value; Invalidate(); }
		}
		public int TextAlpha
		{
			get { return textAlpha_; }
			set { textAlpha_ = value; Invalidate(); }
		}
		#endregion
		#region Drawing

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			// The background changes only on hover while enabled; a disabled button keeps the base
			// colour.
			Color backing = Enabled ? 
				m_MouseOver ? Utilities.Lighten(ColourScheme.BackColour4, 1.3) : ColourScheme.BackColour4 : 
				ColourScheme.BackColour4;

			Color foregnd = Enabled ? 
				m_MouseOver ? Utilities.Lighten(ColourScheme.ForeColour, 1.6) : ColourScheme.ForeColour : 
				Utilities.Lighten(ColourScheme.ForeColour, 0.5);

			RectangleF bndRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

			if(Enabled && IsDefault)
			{
				backing = Utilities.Lighten(backing, 1.0);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// The pressed look needs the button held and the pointer still inside the control.
			// Inverted flips the result, so an inverted button looks pressed at rest.
			bool mouseDown = m_MouseDown & m_MouseDownInRect;
			if(inverted_)
			{
				mouseDown = !mouseDown;
			}
			if(!mouseDown)
			{
				// Each sum is clamped before the byte cast, e.g. backing R 200 plus Tint R 100
				// gives 300, stored as 255.
				byte r = (byte)Math.Min(255, backing.R + Tint.R);
				byte gr = (byte)Math.Min(255, backing.G + Tint.G);
				byte b = (byte)Math.Min(255, backing.B + Tint.B);
				Color background = Color.FromArgb(r, gr, b);

				using (Pen borderPen = new Pen(ColourScheme.BackColour3, 1.3f))
				using (LinearGradientBrush br = new LinearGradientBrush(ClientRectangle, background, Utilities.Lighten(background, 0.6), LinearGradientMode.Vertical))
				{
				    Utilities.Rect(g, bndRect, br, borderPen);
				}
			}
			else
			{
				byte r = (byte)Math.Min(255, backing.R + Tint.R);
				byte gr = (byte)Math.Min(255, backing.G + Tint.G);
				byte b = (byte)Math.Min(255, backing.B + Tint.B);
				Color background = Color.FromArgb(r, gr, b);

				// Pressed state uses the same tinted colour but puts it at the bottom of the
				// gradient, with a Lighten factor of 0.4 at the top instead of 0.6.
				using (Pen borderPen = new Pen(ColourScheme.BackColour3, 1.3f))
				using (LinearGradientBrush br = new LinearGradientBrush(ClientRectangle, Utilities.Lighten(background, 0.4), background, LinearGradientMode.Vertical))
				{
				    Utilities.Rect(g, bndRect, br, borderPen);
				}
			}

			// The highlight band is Height/2.2 tall (a 44 px button gives 20 px). Released, it
			// starts 2 px from the top at alpha 10; pressed, it starts halfway down at alpha 5.
			if(!mouseDown)
			{
				//reflection
				RectangleF refRect = new RectangleF(bndRect.X + 1, bndRect.Y + 2, bndRect.Width - 2, (float)bndRect.Height / 2.2f);
				using (SolidBrush br = new SolidBrush(Color.FromArgb(10, 255, 255, 255)))
				{
				    Utilities.Rect(g, refRect, br, null);
				}
			}
			else
			{
				// reflection - shown in mousedown state too
				RectangleF refRect = new RectangleF(bndRect.X + 1, (float)(bndRect.Height * 0.5), bndRect.Width - 2, (float)bndRect.Height / 2.2f);
				using (SolidBrush br = new SolidBrush(Color.FromArgb(5, 255, 255, 255)))
				{
				    Utilities.Rect(g, refRect, br, null);
				}
			}

			RectangleF textRect = bndRect;

			if(Image != null)
			{
				// The image is centred vertically with an 8 px left margin. For Height 40 and
				// ImageSize 32: top 4, image spans x 8–40, and text starts at 48 with its width
				// reduced by 48.
				int top = (Height - imageSize_.Height) / 2;

				Rectangle imageRect = new Rectangle(8, top, imageSize_.Width, imageSize_.Height);

				g.InterpolationMode = InterpolationMode.High;
				g.DrawImage(Image, imageRect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, Enabled ? null : iaDisabled_);

				int left = imageRect.Right + 8;
	
				textRect = new RectangleF(left, textRect.Top, textRect.Width - left, textRect.Height);
			}

			StringFormat sf = new StringFormat();
			// Show renders an ampersand prefix as an underlined mnemonic letter instead of
			// printing it.
			sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			if(progressBar_)
			{
				// The text keeps the top half. The bar is a 12 px frame 4 px below that half,
				// inset 4 px each side. With a 100 px text width: frame 92, inner 88, and
				// ProgressValue 50 fills 44 px.
				textRect.Height = textRect.Height / 2;

				Rectangle validPortion = new Rectangle((int)textRect.X + 4, (int)textRect.Bottom + 4, (int)textRect.Width - 8, 12);

				using (Pen p = new Pen(Color.FromArgb(192, 128, 128, 128)))
				{
					g.DrawRectangle(p, validPortion);
				}

				double ratio = progressValue_ / 100.0;
				int origX = 2;
				int origY = 2;
				int width = (int)((validPortion.Width - 4) * ratio);
				int height = validPortion.Height - 4;
				Rectangle progressRect = new Rectangle(validPortion.Left + origX, validPortion.Top + origY, width, height);
				using (SolidBrush sb = new SolidBrush(Color.FromArgb(192, 224, 224, 224)))
				{
					g.FillRectangle(sb, progressRect);
				}

				// Far alignment pushes the text down against the bar.
				sf.LineAlignment = StringAlignment.Far;
			}

			RectangleF textRect2 = new RectangleF(textRect.Left, textRect.Top, textRect.Width, textRect.Height);

			float fs = 0.5f;
			// The shadow is offset half a pixel down and right and drawn first, so the main text
			// covers it.
			RectangleF textRect3 = new RectangleF(textRect2.X + fs, textRect2.Y + fs, textRect2.Width, textRect2.Height);
			using (SolidBrush b = new SolidBrush(Color.FromArgb(textAlpha_ / 2, Color.Black)))
			{
				g.DrawString(Text, Font, b, textRect3, sf);
			}

			using (SolidBrush b = new SolidBrush(Color.FromArgb(textAlpha_, foregnd)))
			{
				g.DrawString(Text, Font, b, textRect2, sf);
			}
			sf.Dispose();

			// Drawn only when disabled with a non-empty reason. It is measured in 6 pt Tahoma and
			// placed 1 px in from the bottom-right corner.
			if(!String.IsNullOrEmpty(disabledReason_) && !Enabled)
			{
				// Draw a reason on the button as to why it is disabled
				using(Font f = new Font("Tahoma", 6))
				{
					using(SolidBrush bush = new SolidBrush(Color.FromArgb(224, foregnd)))
					{
						SizeF sizeText = g.MeasureString(disabledReason_, f);

						Rectangle clientRect = ClientRectangle;
						RectangleF rectText = new RectangleF(clientRect.Right - sizeText.Width - 1, ClientRectangle.Bottom - sizeText.Height - 1, sizeText.Width, sizeText.Height);

						g.DrawString(disabledReason_, f, bush, rectText);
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
					using (PaintEventArgs pe2 = new PaintEventArgs(g, rect))
					{
						pe2.Graphics.SetClip(rect);
						InvokePaintBackground(Parent, pe2);
						InvokePaint(Parent, pe2);
					}
				}
				finally
				{
					g.TranslateTransform(rect.X, rect.Y);
				}
			}
			else
			{
				g.FillRectangle(SystemBrushes.Control, ClientRectangle);
			}
		}

		/// <summary>
		/// Sets hover before invalidating, so the repaint uses the lightened colours.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			m_MouseOver = true;

			base.OnMouseEnter( e );
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_MouseOver = false;

			base.OnMouseLeave( e );
			Invalidate();
		}
	
		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_MouseDown = true;
			m_MouseDownInRect = true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_MouseDown = false;
			m_MouseDownInRect = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Updated only while a mouse button is held. Dragging outside clears the
			// pressed-inside flag, and moving with no button also resets it to false.
			m_MouseDownInRect = e.Button != 0 ? ClientRectangle.Contains(e.Location) : false;
			base.OnMouseMove (e);
		}

		private bool progressBar_;
		private int progressValue_;
		private string disabledReason_;
		private ImageAttributes iaDisabled_;
		private bool m_MouseOver, m_MouseDown, m_MouseDownInRect;
		private bool inverted_;

		#endregion
	}
}
