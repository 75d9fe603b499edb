/*
 * Draws a horizontal scale from Minimum to Maximum with tick marks and labels. Above the axis it
 * draws a row of cells whose brightness follows per-unit percentages, diamond markers on chosen
 * units, a pointer at Value and three titles along the top. All drawing happens in
 * LinearChart_Paint, which InitializeComponent wires to the Paint event. Each setter stores its
 * value and repaints, except GaugeColour, which waits for the next paint. Units map linearly to x
 * positions across an area inset 20 px from each side.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
	public class LinearChart : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Maximum must exceed Minimum, because their difference divides every x position.
		/// </summary>
		private int minimum_ = -20;
		private int maximum_ = 20;
		/// <summary>
		/// All three intervals must be positive: a zero small interval never advances the tick
		/// loop, and a zero large or label interval makes the % test throw.
		/// </summary>
		private int smallTickInterval_ = 1;
		private int largeTickInterval_ = 5;
		private int labelInterval_ = 5;

		private string midTitle_ = "Mid";
		private string leftTitle_ = "Left";
		private string rightTitle_ = "Right";

		/// <summary>
		/// Full-brightness cell colour; each cell scales it by its own percentage.
		/// </summary>
		private Color gaugeColour_ = Color.FromArgb(255, 0, 255, 0);
		
		/// <summary>
		/// InitializeComponent also turns on double buffering and subscribes the paint handler.
		/// </summary>
		public LinearChart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Properties

		public Color GaugeColour
		{
			get
			{
				return gaugeColour_;
			}
			// The setter does not invalidate, so a new colour shows only at the next paint.
			set
			{
				gaugeColour_ = value;
			}
		}

		#endregion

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
			this.SuspendLayout();
			// 
			// LinearChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "LinearChart";
			this.Size = new System.Drawing.Size(339, 172);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LinearChart_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		public int Minimum
		{
			set
			{
				minimum_ = value;
				Invalidate();
			}
			get
			{
				return minimum_;
			}
		}
		
		public int Maximum
		{
			set
			{
				maximum_ = value;
				Invalidate();
			}
			get
			{
				return maximum_;
			}
		}
		
		
		public int SmallTickInterval
		{
			set
			{
				smallTickInterval_ = value;
				Invalidate();
			}
			get
			{
				return smallTickInterval_;
			}
		}
		
		public int LargeTickInterval
		{
			set
			{
				largeTickInterval_ = value;
				Invalidate();
			}
			get
			{
				return largeTickInterval_;
			}
		}
		public int LabelInterval
		{
			set
			{
				labelInterval_ = value;
				Invalidate();
			}
			get
			{
				return labelInterval_;
			}
		}
		
		int value_;
		public int Value
		{
			set
			{
				value_ = value;
				Invalidate();
			}
			get
			{
				return value_;
			}
		}

		public string MidTitle
		{
			set
			{
				midTitle_ = value;
				Invalidate();
			}
			get
			{
				return midTitle_;
			}
		}
		
		public string LeftTitle
		{
			set
			{
				leftTitle_ = value;
				Invalidate();
			}
			get
			{
				return leftTitle_;
			}
		}
		public string RightTitle
		{
			set
			{
				rightTitle_ = value;
				Invalidate();
			}
			get
			{
				return rightTitle_;
			}
		}

		int[] pointPercentage_;
		/// <summary>
		/// Write-only. Element 0 belongs to Minimum and element k to unit Minimum + k; values are
		/// clamped to 0–100 when drawn.
		/// </summary>
		public int[] PointPercentage
		{
			set
			{
				pointPercentage_ = value;
				Invalidate();
			}
		}

		// data points (or regions) that can have additional color(s) applied to
		// mark certain points/regions (and with its own draw declaration)
		public class DataMarker
		{
			public Color Fill;
			public Color Outline;
		}

		// data markers for the chart - indexed by (nearest) unit to the marker
		Dictionary<int,DataMarker> dataMarkers_;
		/// <summary>
		/// Keys are matched against the exact unit values the tick loop visits, so with Minimum −20
		/// and SmallTickInterval 2 a key of −19 is never drawn.
		/// </summary>
		public Dictionary<int,DataMarker> DataMarkers
		{
			get
			{
				return dataMarkers_;
			}
			set
			{
				dataMarkers_ = value;
				Refresh();
			}
		}
			

		private void LinearChart_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color backColour = ColourScheme.BackColour4;
			Color foreColour = ColourScheme.ForeColour;

			RectangleF rect = new Rectangle(0, 0, ClientRectangle.Width , ClientRectangle.Height );

			using (Pen p = new Pen(ColourScheme.BackColour3, 1.3f))
			{
				using (LinearGradientBrush l = new LinearGradientBrush(ClientRectangle,
						   backColour,
						   Utilities.Lighten(backColour, 0.6),
						   LinearGradientMode.Vertical))
				{
					Utilities.Rect(g, rect, l, p);
				}
			}

			// The scale area is inset 20 px left and right and 10 px top and bottom.
			RectangleF r2 = new RectangleF(rect.X + 20, rect.Y + 10, rect.Width - 40, rect.Height - 20);

			// This y is 60% of the inset height, measured from the control's top. At the default
			// 339×172 size, r2 is 299×152, the axis sits at y = 91 and the cells span y 71–81.
			int centrePoint = (int)(r2.Height * 0.6); //of the way down

			int pointHeight = 10;
			int pointBottom = centrePoint - 10;


			var gaugeFont = new Font("Tahoma", 8);
			var whiteBrush = new SolidBrush(Color.White);
			var fmt = new StringFormat();
			fmt.Alignment = StringAlignment.Center;
			fmt.LineAlignment = StringAlignment.Center;

			using (Pen p = new Pen(foreColour, 1.0f))
			{
				g.DrawLine(p, r2.X, centrePoint, r2.Width + r2.X, centrePoint);
			
				// Width of one unit, also used as the cell width: 299 / 40 ≈ 7.5 px at the
				// defaults.
				float pixelsPerUnit = r2.Width / (maximum_ - minimum_);
				for (int i = minimum_; i <= maximum_; i += smallTickInterval_)
				{
					// Maps a unit to x linearly: with −20..20 and width 299, unit 0 lands at 20 +
					// 299 × 20 / 40 = 169.5.
					float loc = r2.X + r2.Width * (i - minimum_) / (maximum_ - minimum_);
				
					// C#'s % keeps the sign of the left operand, but −10 % 5 is still 0, so
					// negative units get large ticks and labels too. Large ticks rise 7 px above
					// the axis and small ones 3 px; both drop 3 px below.
					if (i % largeTickInterval_ == 0)
					{
						g.DrawLine(p, loc, centrePoint + 3, loc, centrePoint - 7);
					}
					else
					{
						g.DrawLine(p, loc, centrePoint + 3, loc, centrePoint - 3);
					}
				
					if (i % labelInterval_ == 0)
					{
						g.DrawString(i.ToString(), gaugeFont, whiteBrush, new PointF(loc, centrePoint + 10), fmt);
					}

					if (pointPercentage_ != null)
					{
						// Each cell is centred on its tick, one unit wide and pointHeight tall,
						// and ends 10 px above the axis.
						RectangleF rect2 = new RectangleF(loc - pixelsPerUnit / 2, pointBottom - pointHeight, pixelsPerUnit, pointHeight);

						int index = i - minimum_;
						// The index is the unit minus Minimum, not the tick count, so a small
						// interval above 1 skips array entries. Units past the end of the array
						// draw as 0%, which is black.
						int percentage = (index >= 0 && index < pointPercentage_.Length) ? pointPercentage_[i - minimum_] : 0;
						
						if (percentage < 0) percentage = 0; if (percentage > 100) percentage = 100;

						// Each channel is scaled with integer arithmetic: 50% of green 255 gives
						// 50 × 255 / 100 = 127.
						var pointBrush = new SolidBrush(Color.FromArgb(255,
																	   percentage * gaugeColour_.R / 100,
																	   percentage * gaugeColour_.G / 100,
																	   percentage * gaugeColour_.B / 100));
						using (pointBrush)
						{
							g.FillRectangle(pointBrush, rect2);
						}
					}

					if (dataMarkers_ != null && dataMarkers_.ContainsKey(i))
					{
						// A diamond with half-width pointHeight / 2, centred on the top edge of
						// the cell row, filled and then outlined in the marker's colours.
						var path = new System.Drawing.Drawing2D.GraphicsPath();
						var basepoint = new PointF(loc, pointBottom - pointHeight);
						var t = new PointF(basepoint.X, basepoint.Y - (float)pointHeight / 2);
						var b = new PointF(basepoint.X, basepoint.Y + (float)pointHeight / 2);
						var l = new PointF(basepoint.X - (float)pointHeight / 2, basepoint.Y);
						var r = new PointF(basepoint.X + (float)pointHeight / 2, basepoint.Y);

						path.AddLine(t, r);
						path.AddLine(r, b);
						path.AddLine(b, l);
						path.AddLine(l, t);

						var pointBrush = new SolidBrush(dataMarkers_[i].Fill);

						using (pointBrush)
						{
							g.FillPath(pointBrush, path);
						}

						var pointPen = new Pen(dataMarkers_[i].Outline);

						using (pointPen)
						{
							g.DrawPath(pointPen, path);
						}
						path.Dispose();
					}
				}	

				// The pointer is skipped entirely when Value lies outside the range; its x is
				// truncated to whole pixels.
				if (value_ >= minimum_ && value_ <= maximum_)
				{
					int posn = (int)(r2.X + r2.Width * (value_ - minimum_) / (maximum_ - minimum_));
				
					// A downward-pointing shape: the tip sits on the bottom line of the cell row,
					// the sides rise halfway, and a flat top spans pointHeight at the row's top,
					// so it covers the cell under Value.
					var path = new System.Drawing.Drawing2D.GraphicsPath();
					var tip = new Point(posn, pointBottom);
					var a = new Point(posn - (int)(pointHeight / 2), (pointBottom - pointHeight/2));
					var b = new Point(posn - (int)(pointHeight / 2), (pointBottom - pointHeight));
					var c = new Point(posn + (int)(pointHeight / 2), (pointBottom - pointHeight/2));
					var d = new Point(posn + (int)(pointHeight / 2), (pointBottom - pointHeight));
					path.AddLine(tip, a);
					path.AddLine(a, b);
					path.AddLine(b, d);
					path.AddLine(d, c);
					path.AddLine(c, tip);

					path.AddLine(posn, pointBottom, posn + pointHeight / 2, pointBottom - pointHeight / 2);

					var pointyBrush = new SolidBrush(foreColour);
					using (pointyBrush)
					{
						g.FillPath(pointyBrush, path);
					}
					var pointyPen = new Pen(Color.Black);
					using (pointyPen)
					{
						g.DrawPath(pointyPen, path);
					}
					path.Dispose();

				}
			}

			var titleFont = new Font("Tahoma", 9);
			// A 25 px band at the top, as wide as the scale. One StringFormat is reused with Near,
			// Center and Far alignment to place the three titles, and its vertical centring
			// carries over from the labels.
			var bgRect = new RectangleF(r2.X, rect.Y, r2.Width, 25);

			fmt.Alignment = StringAlignment.Near;
			g.DrawString(leftTitle_, titleFont, whiteBrush, bgRect, fmt);
			fmt.Alignment = StringAlignment.Center;
			g.DrawString(midTitle_, titleFont, whiteBrush, bgRect, fmt);
			fmt.Alignment = StringAlignment.Far;
			g.DrawString(rightTitle_, titleFont, whiteBrush, bgRect, fmt);
			gaugeFont.Dispose();
			titleFont.Dispose();
			whiteBrush.Dispose();
			fmt.Dispose();

			// The same faint white highlight as the Button's raised face, drawn last so that it
			// lies over everything else.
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
	}
}
