/*
 * Draws a chart on a Windows Forms panel by painting everything in its own Paint handler: a shaded
 * background, X and Y axes with ticks and labels, and each series as markers, connecting lines or
 * both. Paint runs in a fixed order: it sizes the margins from the font's text height, sets the
 * visible X range, optionally autoscales Y from the points in that range, and rounds Y to a
 * power-of-ten step. The visible bounds and plot rectangle that Paint stores are shared with
 * DataPointToScreen, which maps data values to pixels. Paint also records a clickable rectangle
 * for each drawn marker, so HitTest answers from the most recent paint and returns null before the
 * first one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORVOLIO.GUIComponents
{
    public class Chart : Panel
    {
        #region Components

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit Dispose call, not when the
            // finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Hooks Panel_Paint to the Paint event; the constructor calls this, and no drawing happens
        /// without it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Name = "Panel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.ResumeLayout(false);

        }

        [NonSerialized]
        private ChartAxis axisX_ = new ChartAxis();
        /// <summary>
        /// Panel_Paint reads this axis without a null check, so it must hold an axis whenever the
        /// control paints.
        /// </summary>
        public ChartAxis AxisX
        {
            get
            {
                return axisX_;
            }
            set
            {
                axisX_ = value;
            }
        }

        [NonSerialized]
        private ChartAxis axisY_ = new ChartAxis();
        /// <summary>
        /// When Autoscale is on, each paint overwrites this axis's Minimum and Maximum with values
        /// rounded to the step.
        /// </summary>
        public ChartAxis AxisY
        {
            get
            {
                return axisY_;
            }
            set
            {
                axisY_ = value;
            }
        }

        /// <summary>
        /// Visible data bounds and the plot area in pixels. Panel_Paint writes them and
        /// DataPointToScreen reads them, so they only make sense after a paint.
        /// </summary>
        private PointF visibleMin_ = new PointF();
        private PointF visibleMax_ = new PointF();
        private RectangleF axisRectangle_ = new RectangleF();

        [NonSerialized]
        private Dictionary<string, ChartSeries> series_ = new Dictionary<string, ChartSeries>();
        /// <summary>
        /// Keyed by series title. Paint accepts a null dictionary and skips entries whose value is
        /// null.
        /// </summary>
        public Dictionary<string, ChartSeries> Series
        {
            get
            {
                return series_;
            }
            set
            {
                series_ = value;
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the title is already a key or is null, so each series title
        /// must be unique.
        /// </summary>
        public void AddSeries(string title)
        {
            series_.Add(title, new ChartSeries(title));
        }

        public void ClearSeries(string title)
        {
            // Removes the key, so AddSeries can add a series with the same title again.
            series_.Remove(title);
        }

        public Chart()
        {
            InitializeComponent();
            // Double buffering draws each frame off screen before showing it, so repainting the
            // whole chart does not flicker.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Tests the rectangles in the order the last paint added them and returns the first one
        /// that holds the point. Rectangle.Contains includes the left and top edges and excludes
        /// the right and bottom. Returns null before any paint, on a miss, or for series drawn
        /// without markers.
        /// </summary>
        public ChartSeries.ChartDataPoint HitTest(int x, int y)	
        {
            if (markerClickRectangles_ != null)
            {
                foreach (PointRectangle pointRect in markerClickRectangles_)
                {
                    Rectangle rect = pointRect.Rect;
                    if (rect.Contains(new Point(x, y)))
                    {
                        return pointRect.DataPoint;
                    }
                }
            }
            return null;
        }

        private struct PointRectangle
        {
            public Rectangle Rect;
            public ChartSeries.ChartDataPoint DataPoint;

            public PointRectangle(RectangleF rect, ChartSeries.ChartDataPoint dataPoint)
            {
                // The casts cut each float toward zero, so (12.7, 8.9, 6, 6) becomes (12, 8, 6,
                // 6).
                this.Rect = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
                this.DataPoint = dataPoint;
            }
        }

        /// <summary>
        /// Stays null until the first paint and is rebuilt on every paint.
        /// </summary>
        private List<PointRectangle> markerClickRectangles_ = null;

        /// <summary>
        /// The X range must be set before autoscaling, because autoscale only looks at points
        /// inside it. The Y range must be final before any point is mapped to the screen.
        /// </summary>
        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Color backColor = ColourScheme.BackColour4;
            Color foreColor = ColourScheme.ForeColour;

            // Draw the background

            RectangleF rect1 = new RectangleF(
                this.ClientRectangle.X, 
                this.ClientRectangle.Y, 
                this.ClientRectangle.Width, 
                this.ClientRectangle.Height);

            // The background runs vertically from BackColour4 at the top to a lighter shade of it
            // at the bottom.
            using (Pen borderPen = new Pen(ColourScheme.BackColour3, 1.3f))
            using (LinearGradientBrush backBrush = new LinearGradientBrush(
                this.ClientRectangle, 
                backColor, 
                Utilities.Lighten(backColor, 0.6), 
                LinearGradientMode.Vertical))
            {
                Utilities.CurvedRect(g, rect1, backBrush, borderPen);
            }

            // Overlays a faint white band (alpha 15) on roughly the top 45% of the panel, since
            // the height is divided by 2.2.
            RectangleF rect2 = new RectangleF(
                rect1.X + 1.0f, 
                rect1.Y + 2.0f, 
                rect1.Width - 2.0f, 
                rect1.Height / 2.2f);

            using (SolidBrush topBrush = new SolidBrush(Color.FromArgb(15, 255, 255, 255)))
            {
                Utilities.CurvedRect(g, rect2, topBrush, null);
            }

            // Both objects are shared by every later drawing step and are disposed at the end of
            // the Y block.
            SolidBrush textBrush = new SolidBrush(foreColor);
            Pen linePen = new Pen(foreColor);

            SizeF size = g.MeasureString(axisX_.Title, this.Font, this.Width);
            // Every margin is built from this one text height, so changing the font moves the
            // axes.
            float textHeight = size.Height;

            // Draw the axes

            PointF origin = new PointF();
            // Left margin: 20 px padding, the rotated Y title width (one text height), then 5 + 4
            // px gap. It grows by another text height when Y labels are shown, beside the Y axis,
            // and the bottom margin grows when X labels are shown, under the X axis.
            origin.X = 20.0f + textHeight + 5.0f + 4.0f;
            if (axisY_.ShowLabels)
            {
                origin.X += textHeight + 4.0f;
            }
            // With a text height of 15 and a panel height of 300, origin.Y is 300 - 24 = 276, or
            // 257 when X labels are shown. With Y labels shown, origin.X is 20 + 15 + 9 + 19 = 63.
            origin.Y = this.Height - (textHeight + 5.0f + 4.0f);
            if (axisX_.ShowLabels)
            {
                origin.Y -= textHeight + 4.0f;
            }
            // Leaves 40 px to the right of the plot. With a width of 400 and origin.X 63, xReach
            // is 297, and yReach runs from the top margin at 20 down to origin.Y.
            float xReach = this.Width - (origin.X + 20.0f + 20.0f);
            float yReach = origin.Y - 20.0f;

            // Its bottom edge is origin.Y, so the rectangle's bottom matches the drawn X axis,
            // both for clipping and for DataPointToScreen.
            axisRectangle_ = new RectangleF(origin.X, 20.0f, xReach, yReach);

            g.DrawLine(linePen, origin.X, origin.Y, origin.X + xReach, origin.Y);
            g.DrawLine(linePen, origin.X, 20.0f, origin.X, 20.0f + yReach);

            if (!string.IsNullOrEmpty(axisX_.Title))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                // The X title sits in a band starting 20 px above the bottom edge and is centred
                // under the plot's width.
                RectangleF textRect = new RectangleF(origin.X, this.Height - 20.0f, xReach, textHeight);
                g.DrawString(axisX_.Title, this.Font, textBrush, textRect, sf);
                sf.Dispose();
            }

            if (!string.IsNullOrEmpty(axisY_.Title))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.DirectionVertical;
                // The Y title is turned vertical in a column one text height wide, 20 px from the
                // left edge, and centred along the plot's height.
                RectangleF textRect = new RectangleF(20.0f, 20.0f, textHeight, yReach);
                g.DrawString(axisY_.Title, this.Font, textBrush, textRect, sf);
                sf.Dispose();
            }

            // Custom labels are spaced evenly by their index in the list. Their Values only set
            // the visible X range, from the smallest Value to the largest.
            if (axisX_.CustomLabels != null && axisX_.CustomLabels.Count > 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;

                double xMin = double.MaxValue;
                double xMax = double.MinValue;

                for (int i = 0; i < axisX_.CustomLabels.Count; i++)
                {
                    string label = axisX_.CustomLabels[i].Label;

                    xMin = Math.Min(xMin, axisX_.CustomLabels[i].Value);
                    xMax = Math.Max(xMax, axisX_.CustomLabels[i].Value);

                    SizeF labelSize = g.MeasureString(label, this.Font, 0, sf);
                    // Five labels over an xReach of 300 sit 75 px apart. With one label, Math.Max
                    // turns the divisor into 1, so the single tick lands on the Y axis.
                    PointF pt = new PointF(origin.X + i * xReach / Math.Max(axisX_.CustomLabels.Count - 1, 1), origin.Y);
                    g.DrawLine(linePen, pt.X, pt.Y, pt.X, pt.Y + 5.0f);
                    if (axisX_.ShowLabels)
                    {
                        g.DrawString(label, this.Font, textBrush, new PointF(pt.X - labelSize.Width / 2.0f, pt.Y + 9.0f));
                    }
                }
                sf.Dispose();

                visibleMin_.X = (float)xMin;
                visibleMax_.X = (float)xMax;
            }
            else
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;

                // One tick per whole unit from Minimum to Maximum inclusive. For example, 0 to 10
                // gives 11 ticks. When Minimum equals Maximum, or the range is below one, there is
                // one tick, at the Y axis.
                int xTicks = (int)(axisX_.Maximum - axisX_.Minimum + 1);
                for (int i = 0; i < xTicks; i++)
                {
                    // Because of the int cast, a range of 0 to 2.5 gives 3 ticks labelled 0, 1 and
                    // 2, spread over the full width.
                    double xVal = axisX_.Minimum + i;
                    string label = xVal.ToString();
                    SizeF labelSize = g.MeasureString(label, this.Font, 0, sf);
                    PointF pt = new PointF(origin.X + i * xReach / Math.Max(xTicks - 1, 1), origin.Y);
                    g.DrawLine(linePen, pt.X, pt.Y, pt.X, pt.Y + 5.0f);
                    if (axisX_.ShowLabels)
                    {
                        g.DrawString(label, this.Font, textBrush, new PointF(pt.X - labelSize.Width / 2.0f, pt.Y + 9.0f));
                    }
                }
                sf.Dispose();

                visibleMin_.X = (float)axisX_.Minimum;
                visibleMax_.X = (float)axisX_.Maximum;
            }

            // A single custom label, labels sharing one Value, or Minimum equal to Maximum give a
            // range of one unit from that value.
            if (visibleMax_.X == visibleMin_.X)
            {
                visibleMax_.X += 1;
            }

            // Looks at points from every series, but only those inside the visible X range. If
            // none qualify, the axis keeps its earlier Minimum and Maximum.
            if (axisY_.Autoscale)
            {
                double yMin = double.MaxValue;
                double yMax = double.MinValue;

                bool foundSomething = false;

                if (series_ != null && series_.Count > 0)
                {
                    foreach (KeyValuePair<string, ChartSeries> kvp in series_)
                    {
                        if (kvp.Value != null)
                        {
                            foreach (ChartSeries.ChartDataPoint point in kvp.Value.Points)
                            {
                                if (point.X >= visibleMin_.X && point.X <= visibleMax_.X)
                                {
                                    yMin = Math.Min(yMin, point.Y);
                                    yMax = Math.Max(yMax, point.Y);
                                    foundSomething = true;
                                }
                            }
                        }
                    }

                    if (foundSomething)
                    {
                        // All visible points share one Y value, which would give a zero range and
                        // a Log10 of negative infinity. Spreading the value by 10% each way, or by
                        // 1 when it is 0, avoids that.
                        if (yMin == yMax)
                        {
                            double spread = yMin != 0.0 ? 0.1 * Math.Abs(yMin) : 1.0;
                            yMin -= spread;
                            yMax += spread;
                        }

                        double range = yMax - yMin;
                        // The step is ten raised to the truncated Log10 of the range. A range of
                        // 57 gives Log10 of 1.76, so a step of 10. A range of 0.5 gives -0.30,
                        // which the int cast truncates toward zero to 0, so a step of 1.
                        double order = Math.Pow(10.0, (int)Math.Log10(range));
                        // Rounds the maximum up to the next multiple of the step. For example,
                        // with a step of 10, yMax = 37 becomes 40, -37 becomes -30, and 40 stays
                        // 40.
                        double maximum = Math.Floor(yMax / order) * order;
                        if (yMax % order != 0.0)
                        {
                            maximum += order;
                        }
                        // Rounds the minimum down to a multiple of the step, so with a step of 10,
                        // -37 becomes -40 and the lowest points stay on the axis.
                        double minimum = Math.Floor(yMin / order) * order;
                        axisY_.Maximum = maximum;
                        axisY_.Minimum = minimum;
                    }
                }
            }

            {
                // The same step rounding is applied again to whatever Minimum and Maximum the axis
                // holds, so ticks also fall on whole steps when autoscale is off.
                double order = Math.Pow(10.0, (int)Math.Log10(axisY_.Range));
                double maximum = Math.Floor(axisY_.Maximum / order) * order;
                if (axisY_.Maximum % order != 0.0)
                {
                    maximum += order;
                }
                double minimum = Math.Floor(axisY_.Minimum / order) * order;

                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                // Counts the ticks from the rounded minimum to the rounded maximum inclusive. For
                // example, -40 to 40 with a step of 10 gives 80 / 10 + 1 = 9 ticks.
                int yTicks = (int)((maximum - minimum) / order + 1);
                for (int i = 0; i < yTicks; i++)
                {
                    double yVal = minimum + i * order;
                    string label = yVal.ToString();
                    SizeF labelSize = g.MeasureString(label, this.Font, 0, sf);
                    PointF pt = new PointF(origin.X, origin.Y - i * yReach / (yTicks - 1));
                    g.DrawLine(linePen, pt.X, pt.Y, pt.X - 5.0f, pt.Y);
                    // Each label box ends 9 px left of the axis, past the 5 px tick mark, and is
                    // centred vertically on its tick.
                    RectangleF labelRect = new RectangleF(
                        pt.X - (9.0f + labelSize.Width),
                        pt.Y - labelSize.Height / 2,
                        labelSize.Width,
                        labelSize.Height);
                    if (axisY_.ShowLabels)
                    {
                        g.DrawString(label, this.Font, textBrush, labelRect, sf);
                    }
                }
                sf.Dispose();

                // Points are mapped using the rounded range, so they line up with the tick labels
                // rather than with the raw data extremes.
                visibleMin_.Y = (float)minimum;
                visibleMax_.Y = (float)maximum;

                if (series_ != null)
                {
                    markerClickRectangles_ = new List<PointRectangle>();

                    foreach (KeyValuePair<string, ChartSeries> kvp in series_)
                    {
                        if (kvp.Value != null)
                        {
                            for (int i = 0; i < kvp.Value.Points.Count; i++)
                            {
                                ChartSeries.ChartDataPoint point = kvp.Value.Points[i];
                                // Only points inside both visible ranges get a marker and a click
                                // rectangle. Line segments are not tested against the ranges; they
                                // are clipped to the plot instead.
                                if (point.X >= visibleMin_.X && point.X <= visibleMax_.X &&
                                    point.Y >= visibleMin_.Y && point.Y <= visibleMax_.Y)
                                {
                                    PointF pt1 = DataPointToScreen(point);

                                    if (kvp.Value.MarkerStyle != ChartSeries.MarkerStyles.None)
                                    {
                                        DrawMarker(
                                            g,
                                            pt1,
                                            kvp.Value.MarkerStyle,
                                            kvp.Value.MarkerSize,
                                            kvp.Value.MarkerColor,
                                            kvp.Value.MarkerBorderColor);

                                        float diameter = kvp.Value.MarkerSize;
                                        float radius = diameter / 2;

                                        // The click area is a square the width of the marker,
                                        // centred on the point's screen position.
                                        markerClickRectangles_.Add(new PointRectangle(new RectangleF(pt1.X - radius, pt1.Y - radius, diameter, diameter), point));
                                    }
                                }

                                // Each segment joins a point to the one before it in list order,
                                // not in X order, so unsorted points produce lines that double
                                // back.
                                if (kvp.Value.ChartType == ChartSeries.ChartTypes.Line)
                                {
                                    if (i > 0)
                                    {
                                        // The clip is set and cleared for each segment, so the
                                        // parts of a line that go outside the plot are not drawn.
                                        g.SetClip(axisRectangle_);

                                        PointF pt2 = DataPointToScreen(point);
                                        PointF pt3 = DataPointToScreen(kvp.Value.Points[i - 1]);
                                        using (Pen pen = new Pen(kvp.Value.Color))
                                        {
                                            g.DrawLine(pen, pt3, pt2);
                                        }

                                        g.ResetClip();
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    markerClickRectangles_ = null;
                }

                textBrush.Dispose();
                linePen.Dispose();
            }
        }

        /// <summary>
        /// Size is the marker's full width. A size of 8 gives a radius of 4, so the diamond's
        /// corners lie 4 px above, right of, below and left of the centre. MarkerStyles.None draws
        /// nothing.
        /// </summary>
        private void DrawMarker(Graphics g, PointF pt, ChartSeries.MarkerStyles style, int size, Color color, Color borderColor)
        {
            float radius = size / 2.0f;
            switch (style)
            {
                case ChartSeries.MarkerStyles.None:
                    {
                    }
                    break;
                case ChartSeries.MarkerStyles.Diamond:
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // The four edges close back at the top corner. The shape is filled
                            // before it is outlined, so the border stays visible.
                            path.AddLine(pt.X, pt.Y - radius, pt.X + radius, pt.Y);
                            path.AddLine(pt.X + radius, pt.Y, pt.X, pt.Y + radius);
                            path.AddLine(pt.X, pt.Y + radius, pt.X - radius, pt.Y);
                            path.AddLine(pt.X - radius, pt.Y, pt.X, pt.Y - radius);

                            using (Brush brush = new SolidBrush(color))
                            {
                                g.FillPath(brush, path);
                            }

                            using (Pen pen = new Pen(borderColor))
                            {
                                g.DrawPath(pen, path);
                            }
                        }
                    }
                    break;
                case ChartSeries.MarkerStyles.Circle:
                    {
                        // The circle's bounding square is size by size, centred on the point,
                        // matching the click rectangle that Paint records.
                        RectangleF rect = new RectangleF(pt.X - radius, pt.Y - radius, size, size);

                        using (Brush brush = new SolidBrush(color))
                        {
                            g.FillEllipse(brush, rect);
                        }

                        using (Pen pen = new Pen(borderColor))
                        {
                            g.DrawEllipse(pen, rect);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps linearly from the visible data ranges to axisRectangle_, flipping Y because screen
        /// Y grows downward. With X from 0 to 10, left at 63 and width 297, X = 5 maps to 211.5.
        /// With Y from -40 to 40, bottom at 257 and height 237, Y = 0 maps to 138.5.
        /// </summary>
        private PointF DataPointToScreen(ChartSeries.ChartDataPoint dp)
        {
            return new PointF()
            {
                X = (float)(dp.X - visibleMin_.X) * axisRectangle_.Width / (float)(visibleMax_.X - visibleMin_.X) + axisRectangle_.Left,
                Y = axisRectangle_.Bottom - (float)(dp.Y - visibleMin_.Y) * axisRectangle_.Height / (float)(visibleMax_.Y - visibleMin_.Y)
            };
        }
    }
}
