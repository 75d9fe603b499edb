/*
 * Custom-paints a label over its parent's own image, drawing its text with an optional black drop
 * shadow one pixel down-right at half alpha. The parent-background trick and colour handling match
 * the check box; text alignment comes from TextAlign through a logarithm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace NORVOLIO.GUIComponents
{
	public class NORVOLIOLabel : System.Windows.Forms.Label
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private int textAlpha_ = 255;
		public bool Shadow
		{
			get { return shadow_; }
			set { shadow_ = value; }
		}

		private bool shadow_ = true;

		public NORVOLIOLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Reserves 10 pixels at the bottom and defaults to middle-left text in the scheme's
			// first foreground colour.
			this.Padding = new Padding(0, 0, 0, 10);
			this.TextAlign = ContentAlignment.MiddleLeft;
			ForeColor = ColourScheme.ForeColour1;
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

		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;

			// determine colours
			Color backColour = Enabled ? ColourScheme.BackColour4
				: ColourScheme.BackColour4;
			// Disabled text is a lightened version of ForeColor.
			Color foreColour = Enabled ? ForeColor
				: Utilities.Lighten(ForeColor, 0.5);

			// set up rectangle
			System.Drawing.RectangleF baseRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			DrawBackground(g);

			// get string format
			StringFormat format = new StringFormat();
			// ContentAlignment values are powers of two (TopLeft 1 up to BottomRight 1024), so
			// log2 gives 0-2, 4-6 or 8-10. Dividing by 4 gives the row and the remainder gives the
			// column, both mapping to Near/Center/Far. MiddleRight is 64: log2 gives 6, so 6 / 4 =
			// 1 (Center) and 6 % 4 = 2 (Far).
			int align = (int)Math.Log((int)TextAlign, 2);
			format.LineAlignment = (StringAlignment)(align / 4);
			format.Alignment = (StringAlignment)(align % 4);


			// do text
			float off = 1;
			RectangleF drawRect = ClientRectangle;

			// Same size as the text rectangle, moved one pixel right and down.
			RectangleF shadowRect = new RectangleF(drawRect.X + off, drawRect.Y + off, drawRect.Width, drawRect.Height);
			
			// When Shadow is false, only the main text is drawn.
			if (shadow_)
			{
				using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(textAlpha_ / 2, Color.Black)))
					g.DrawString(Text, Font, shadowBrush, shadowRect, format);
			}

			using (SolidBrush textBrush = new SolidBrush(Color.FromArgb(textAlpha_, foreColour)))
				g.DrawString(Text, Font, textBrush, drawRect, format);
			format.Dispose();
		}

		/// <summary>
		/// Same parent-repaint routine as the check box, including restoring the transform in
		/// finally.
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
	}
}
