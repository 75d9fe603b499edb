using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// A chart from 0 to 10 holding one series "s" with the given points.
        /// </summary>
        private static Chart NewChart(params ChartSeries.ChartDataPoint[] points)
        {
            var chart = new Chart { Size = new Size(300, 200) };
            chart.AxisX.Maximum = 10;
            chart.AddSeries("s");
            chart.Series["s"].Points.AddRange(points);
            return chart;
        }

        /// <summary>
        /// Paints series "s" with 10 pixel red markers and returns the centre of the red pixels
        /// left of x = 150 (left) or right of it.
        /// </summary>
        private static Point MarkerCentre(Chart chart, bool left)
        {
            chart.Series["s"].MarkerColor = Color.Red;
            chart.Series["s"].MarkerSize = 10;
            using (Bitmap bitmap = Paint(chart))
            {
                int sumX = 0, sumY = 0, n = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (Same(bitmap.GetPixel(x, y), Color.Red) && x < 150 == left)
                        {
                            sumX += x; sumY += y; n++;
                        }
                Assert.True(n > 0);
                return new Point(sumX / n, sumY / n);
            }
        }

        [Fact]
        public void HitTestFindsThePointUnderItsMarker()
        {
            var point = new ChartSeries.ChartDataPoint(3, 40);
            Chart chart = NewChart(point, new ChartSeries.ChartDataPoint(7, 80));

            Point centre = MarkerCentre(chart, true);
            Assert.Same(point, chart.HitTest(centre.X, centre.Y));
            Assert.Null(chart.HitTest(5, 5));

            chart.ClearSeries("s");
            Paint(chart).Dispose();
            Assert.Null(chart.HitTest(centre.X, centre.Y));
            // A cleared title can be added again.
            chart.AddSeries("s");
            Assert.Empty(chart.Series["s"].Points);
        }

        [Fact]
        public void AutoscaleKeepsFlatAndNegativeDataOnTheAxis()
        {
            // One shared value, negative or zero, and a minimum that is not a whole step.
            foreach (double[] ys in new[] { new[] { -10.0, -10.0 }, new[] { 0.0, 0.0 }, new[] { -37.0, 50.0 } })
            {
                var lowest = new ChartSeries.ChartDataPoint(2, ys[0]);
                Chart chart = NewChart(lowest, new ChartSeries.ChartDataPoint(8, ys[1]));
                Point centre = MarkerCentre(chart, true);
                Assert.Same(lowest, chart.HitTest(centre.X, centre.Y));
            }
        }

        [Fact]
        public void AFixedNegativeYAxisRoundsOutToWholeSteps()
        {
            // -45 to -15 in steps of 10 is shown as -50 to -10: -45 is on it and -10 at its top.
            var low = new ChartSeries.ChartDataPoint(2, -45);
            Chart chart = NewChart(low, new ChartSeries.ChartDataPoint(8, -10));
            chart.AxisY.Autoscale = false;
            chart.AxisY.Minimum = -45;
            chart.AxisY.Maximum = -15;
            Point centre = MarkerCentre(chart, true);
            Assert.Same(low, chart.HitTest(centre.X, centre.Y));
            Assert.InRange(MarkerCentre(chart, false).Y, 19, 21);
        }

        [Fact]
        public void ACollapsedXRangeStillPlotsItsPointAndTick()
        {
            // One custom label, or Minimum equal to Maximum.
            var point = new ChartSeries.ChartDataPoint(5, 40);
            Chart labelled = NewChart(point);
            labelled.AxisX.CustomLabels.Add(new ChartAxis.CustomLabel(5, "five"));
            Chart fixedX = NewChart(point);
            fixedX.AxisX.Minimum = 5;
            fixedX.AxisX.Maximum = 5;
            foreach (Chart chart in new[] { labelled, fixedX })
            {
                Point centre = MarkerCentre(chart, true);
                Assert.Same(point, chart.HitTest(centre.X, centre.Y));
                // Its one tick stands under the crossing of the axes.
                Point crossing = AxisCrossing(chart);
                using (Bitmap bitmap = Paint(chart))
                    Assert.True(Same(bitmap.GetPixel(crossing.X, crossing.Y + 3), Color.White));
            }
        }

        [Fact]
        public void OnlyTheLineKindDrawsALine()
        {
            Chart chart = NewChart(new ChartSeries.ChartDataPoint(1, 10), new ChartSeries.ChartDataPoint(9, 90));
            ChartSeries series = chart.Series["s"];
            series.Color = Color.Lime;

            using (Bitmap line = Paint(chart))
                Assert.True(Count(line, c => Same(c, Color.Lime)) > 50);

            series.ChartType = ChartSeries.ChartTypes.Point;
            using (Bitmap markers = Paint(chart))
                Assert.Equal(0, Count(markers, c => Same(c, Color.Lime)));
        }

        /// <summary>
        /// Where the axes cross: the column and the row with the most white, the axis lines.
        /// </summary>
        private static Point AxisCrossing(Chart chart)
        {
            using (Bitmap bitmap = Paint(chart))
            {
                Point crossing = Point.Empty;
                int column = 0, row = 0;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    int n = Count(bitmap, new Rectangle(x, 0, 1, bitmap.Height), c => Same(c, Color.White));
                    if (n > column) { column = n; crossing.X = x; }
                }
                for (int y = 0; y < bitmap.Height; y++)
                {
                    int n = Count(bitmap, new Rectangle(0, y, bitmap.Width, 1), c => Same(c, Color.White));
                    if (n > row) { row = n; crossing.Y = y; }
                }
                return crossing;
            }
        }

        [Fact]
        public void EachAxisLabelsMakeRoomOnTheirOwnSide()
        {
            Chart chart = NewChart();
            chart.AxisX.ShowLabels = false;
            chart.AxisY.ShowLabels = false;
            Point bare = AxisCrossing(chart);
            chart.AxisX.ShowLabels = true;
            Point xLabels = AxisCrossing(chart);
            chart.AxisX.ShowLabels = false;
            chart.AxisY.ShowLabels = true;
            Point yLabels = AxisCrossing(chart);

            Assert.True(xLabels.Y < bare.Y && xLabels.X == bare.X);
            Assert.True(yLabels.X > bare.X && yLabels.Y == bare.Y);
        }
    }
}
