using System.Collections.Generic;
using System.Drawing;

namespace NORVOLIO.GUIComponents
{
    /// <summary>
    /// One titled set of points on a Chart, drawn as a line through its points, with a marker on
    /// each, or as markers alone.
    /// </summary>
    public class ChartSeries
    {
        public enum MarkerStyles
        {
            None,
            Diamond,
            Circle
        }

        public enum ChartTypes
        {
            Line,
            Point
        }

        private string title_;
        public string Title
        {
            get { return title_; }
        }

        private List<ChartDataPoint> points_ = new List<ChartDataPoint>();
        public List<ChartDataPoint> Points
        {
            get { return points_; }
        }

        private MarkerStyles markerStyle_ = MarkerStyles.Circle;
        public MarkerStyles MarkerStyle
        {
            get { return markerStyle_; }
            set { markerStyle_ = value; }
        }

        /// <summary>
        /// The marker's full width in pixels; HitTest finds a point within this square.
        /// </summary>
        private int markerSize_ = 8;
        public int MarkerSize
        {
            get { return markerSize_; }
            set { markerSize_ = value; }
        }

        private Color markerColor_ = Color.Orange;
        public Color MarkerColor
        {
            get { return markerColor_; }
            set { markerColor_ = value; }
        }

        private Color markerBorderColor_ = Color.Black;
        public Color MarkerBorderColor
        {
            get { return markerBorderColor_; }
            set { markerBorderColor_ = value; }
        }

        /// <summary>
        /// The colour of the line between the points.
        /// </summary>
        private Color color_ = Color.White;
        public Color Color
        {
            get { return color_; }
            set { color_ = value; }
        }

        private ChartTypes chartType_ = ChartTypes.Line;
        public ChartTypes ChartType
        {
            get { return chartType_; }
            set { chartType_ = value; }
        }

        public ChartSeries(string title)
        {
            title_ = title;
        }

        public class ChartDataPoint
        {
            public double X;
            public double Y;

            public ChartDataPoint(double x, double y)
            {
                X = x;
                Y = y;
            }
        }
    }
}
