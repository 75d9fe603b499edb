/*
 * Draws a horizontal gauge scale from Minimum to Maximum with small and large ticks and numeric
 * labels. Above the scale it can add a row of per-position intensity bars from PointPercentage,
 * diamond markers from DataMarkers keyed by scale value, and a pointer at Value when it lies in
 * range, with three titles across the top. All drawing happens in LinearChart_Paint, which
 * InitializeComponent hooks to Paint. Setters store the value and request a repaint. The tick loop
 * advances by SmallTickInterval and divides by Maximum minus Minimum and by the interval
 * properties, so those need to be positive and non-zero.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
	public class LinearChart : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The default range covers 41 integer positions.
		/// </summary>
		private int minimum_ = -20, maximum_ = 20;
		private int smallTickInterval_ = 1, largeTickInterval_ = 5, labelInterval_ = 5;
		private int value_;
		private string midTitle_ = "Mid", leftTitle_ = "Left", rightTitle_ = "Right";
		/// <summary>
		/// Full green; each intensity bar scales these channels by its percentage.
		/// </summary>
		private Color gaugeColour_ = Color.FromArgb(255, 0, 255, 0);

		public LinearChart()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			DoubleBuffered = true;
			Name = "LinearChart";
			Size = new Size(339, 172);
			Paint += new PaintEventHandler(LinearChart_Paint);
			ResumeLayout(false);
		}

		public Color GaugeColour
		{
			get { return gaugeColour_; }
			// No Invalidate here, so a new colour appears only on the next paint.
			set { gaugeColour_ = value; }
		}

		private void LinearChart_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			Color backColour = ColourScheme.BackColour4;
			Color foreColour = ColourScheme.ForeColour;

			RectangleF borderRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

            using (Pen borderPen = new Pen(ColourScheme.BackColour3, 1.3f))
            using (LinearGradientBrush br = new LinearGradientBrush(ClientRectangle, backColour, Utilities.Lighten(backColour, 0.6), LinearGradientMode.Vertical))
            {
                Utilities.Rect(g, borderRect, br, borderPen);
            }

			//
			// Main gauge area
			//

			RectangleF main = new RectangleF(borderRect.X + 20, borderRect.Y + 10, borderRect.Width - 40, borderRect.Height - 20);

			// Pointer graphic area
			int centreLine = (int)(main.Height * 0.6);
			// centreLine is 60 % of the main area's height measured from the control's top. A 172
			// px control gives main height 152, centreLine 91 and pointerTop 81.
			int pointerSize = 10;
			int pointerTop = centreLine - pointerSize;

			// Text labels
			Font f = new Font("Tahoma", 8);
			// Created without using blocks and disposed together after the legends are drawn.
			Brush tb = new SolidBrush(Color.White);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center; sf.LineAlignment = StringAlignment.Center;

            using (Pen p = new Pen(foreColour, 1.0f))
            {
                // Scale line
                g.DrawLine(p, main.X, centreLine, main.Width + main.X, centreLine);

                // Pixel width of one scale unit: a 339 px control has a 299 px main area, and a
                // range of 40 gives about 7.5 px. Each intensity bar is this wide and centred on
                // its tick.
                float ilw = (float)main.Width / (maximum_ - minimum_);

                for (int i = minimum_; i <= maximum_; i += smallTickInterval_)
                {
                    // Maps value i linearly across the main area: with the defaults, i = 0 lands
                    // at 20 + 299·20/40 = 169.5.
                    float x = main.X + main.Width * (i - minimum_) / (maximum_ - minimum_);

                    // C# remainder keeps the sign, so negative multiples such as −5 also give 0
                    // and get the longer tick.
                    if ((i % largeTickInterval_) == 0)
                    {
                        g.DrawLine(p, x, centreLine + 3, x, centreLine - 7);
                    }
                    else
                    {
                        g.DrawLine(p, x, centreLine + 3, x, centreLine - 3);
                    }

                    if ((i % labelInterval_) == 0)
                    {
                        g.DrawString(i.ToString(), f, tb, new PointF(x, centreLine + 10), sf);
                    }

                    if (pointPercentage_ != null)
                    {
                        // Point shown as a percentage
                        RectangleF pointRect = new RectangleF(x - ilw / 2, pointerTop - pointerSize, ilw, pointerSize);
                        // Array index is the scale value minus Minimum. A missing entry counts as
                        // 0, which draws a black bar. With SmallTickInterval above 1, only every
                        // nth entry is read.
                        int pointNumber = i - minimum_;
                        int pointPercentage;
                        if (pointNumber >= 0 && pointNumber < pointPercentage_.Length)
                        {
                            pointPercentage = pointPercentage_[i - minimum_];
                        }
                        else
                        {
                            pointPercentage = 0;
                        }

                        // Check it's in range
                        if (pointPercentage < 0) { pointPercentage = 0; }
                        if (pointPercentage > 100) { pointPercentage = 100; }

                        // Clamped percentage scales each channel: 50 on pure green gives (0, 127,
                        // 0).
                        using (Brush bb = new SolidBrush(Color.FromArgb(255, pointPercentage * gaugeColour_.R / 100, pointPercentage * gaugeColour_.G / 100, pointPercentage * gaugeColour_.B / 100)))
                        {
                            g.FillRectangle(bb, pointRect);
                        }
                    }

                    // Markers sit in the same row as the intensity bars, as diamonds reaching 5 px
                    // each way from their centre. Only keys the tick loop actually visits get
                    // drawn.
                    if (dataMarkers_ != null && dataMarkers_.ContainsKey(i))
                    {
                        GraphicsPath gp = new GraphicsPath();

                        PointF pt = new PointF(x, pointerTop - pointerSize);
                        PointF pt1 = new PointF(pt.X, pt.Y - (float)pointerSize / 2.0f);
                        PointF pt2 = new PointF(pt.X, pt.Y + (float)pointerSize / 2.0f);
                        PointF pt3 = new PointF(pt.X - (float)pointerSize / 2.0f, pt.Y);
                        PointF pt4 = new PointF(pt.X + (float)pointerSize / 2.0f, pt.Y);

                        gp.AddLine(pt1, pt4);
                        gp.AddLine(pt4, pt2);
                        gp.AddLine(pt2, pt3);
                        gp.AddLine(pt3, pt1);

                        using (Brush brFill = new SolidBrush(dataMarkers_[i].Fill))
                        {
                            g.FillPath(brFill, gp);
                        }

                        using (Pen penOutline = new Pen(dataMarkers_[i].Outline, 1.0f))
                        {
                            g.DrawPath(penOutline, gp);
                        }
                        gp.Dispose();
                    }
                }

                // Values outside the scale draw no pointer at all.
                if (value_ >= minimum_ && value_ <= maximum_)
                {
                    // Pointer
                    int pointerPoint = (int)(main.X + main.Width * (value_ - minimum_) / (maximum_ - minimum_));
                    GraphicsPath gp = new GraphicsPath();
                    Point pt = new Point(pointerPoint, pointerTop);
                    Point pt1 = new Point(pointerPoint - pointerSize / 2, pointerTop - pointerSize / 2);
                    Point pt2 = new Point(pointerPoint - pointerSize / 2, pointerTop - pointerSize);
                    Point pt3 = new Point(pointerPoint + pointerSize / 2, pointerTop - pointerSize / 2);
                    Point pt4 = new Point(pointerPoint + pointerSize / 2, pointerTop - pointerSize);
                    gp.AddLine(pt, pt1);
                    gp.AddLine(pt1, pt2);
                    gp.AddLine(pt2, pt4);
                    gp.AddLine(pt4, pt3);
                    gp.AddLine(pt3, pt);
                    gp.AddLine(pointerPoint, pointerTop, pointerPoint + pointerSize / 2, pointerTop - pointerSize / 2);
                    using (Brush b = new SolidBrush(foreColour))
                    {
                        g.FillPath(b, gp);
                    }
                    using (Pen ppp = new Pen(Color.Black, 1.0f))
                    {
                        g.DrawPath(ppp, gp);
                    }
                    gp.Dispose();
                }
            }

			//
			// Legends
			//

			Font f2 = new Font("Tahoma", 9);
			// All three titles share one 25 px band across the main width and differ only in
			// alignment.
			RectangleF r2 = new RectangleF(main.X, borderRect.Y, main.Width, 25);

			sf.Alignment = StringAlignment.Near;
			g.DrawString(leftTitle_, f2, tb, r2, sf);
			sf.Alignment = StringAlignment.Center;
			g.DrawString(midTitle_, f2, tb, r2, sf);
			sf.Alignment = StringAlignment.Far;
			g.DrawString(rightTitle_, f2, tb, r2, sf);
			f.Dispose();
			f2.Dispose();
			tb.Dispose();
			sf.Dispose();


			//
			// Top shine
			//

			RectangleF reflection = new RectangleF(borderRect.X + 1, borderRect.Y + 2, borderRect.Width - 2, (float)borderRect.Height / 2.2f);

			using (SolidBrush br = new SolidBrush(Color.FromArgb(10, 255, 255, 255)))
            {
                Utilities.Rect(g, reflection, br, null);
            }
		}

		private int[] pointPercentage_;
		private Dictionary<int, DataMarker> dataMarkers_;

		public int Minimum
		{
			get { return minimum_; }
			set { minimum_ = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return maximum_; }
			set { maximum_ = value; Invalidate(); }
		}

		public int SmallTickInterval
		{
			get { return smallTickInterval_; }
			set { smallTickInterval_ = value; Invalidate(); }
		}

		public int LargeTickInterval
		{
			get { return largeTickInterval_; }
			set { largeTickInterval_ = value; Invalidate(); }
		}

		public int LabelInterval
		{
			get { return labelInterval_; }
			set { labelInterval_ = value; Invalidate(); }
		}

		public int Value
		{
			get { return value_; }
			set { value_ = value; Invalidate(); }
		}

		public string MidTitle
		{
			get { return midTitle_; }
			set { midTitle_ = value; Invalidate(); }
		}

		public string LeftTitle
		{
			get { return leftTitle_; }
			set { leftTitle_ = value; Invalidate(); }
		}

		public string RightTitle
		{
			get { return rightTitle_; }
			set { rightTitle_ = value; Invalidate(); }
		}

		/// <summary>
		/// Write-only. It stores the array reference, so later edits to the elements show only on a
		/// later repaint.
		/// </summary>
		public int[] PointPercentage
		{
			set { pointPercentage_ = value; Invalidate(); }
		}

		/// <summary>
		/// Fill and outline colours for one diamond marker.
		/// </summary>
		public class DataMarker
		{
			public Color Fill;
			public Color Outline;
		}

		public Dictionary<int, DataMarker> DataMarkers
		{
			get { return dataMarkers_; }
			// Repaints immediately with Refresh, unlike the other setters here that Invalidate.
			set { dataMarkers_ = value; Refresh(); }
		}

    }
}
