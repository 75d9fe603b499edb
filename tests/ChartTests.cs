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

        [Fact]
        public void HitTestFindsThePointUnderItsMarker()
        {
            var point = new ChartSeries.ChartDataPoint(3, 40);
            Chart chart = NewChart(point, new ChartSeries.ChartDataPoint(7, 80));
            chart.Series["s"].MarkerColor = Color.Red;
            chart.Series["s"].MarkerSize = 10;

            using (Bitmap bitmap = Paint(chart))
            {
                // The red pixels in the left half are the first marker; their centre is its centre.
                int sumX = 0, sumY = 0, n = 0;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                        if (Same(bitmap.GetPixel(x, y), Color.Red) && x < 150)
                        {
                            sumX += x; sumY += y; n++;
                        }
                Assert.True(n > 0);
                Assert.Same(point, chart.HitTest(sumX / n, sumY / n));
                Assert.Null(chart.HitTest(5, 5));

                chart.ClearSeries("s");
                Paint(chart).Dispose();
                Assert.Null(chart.HitTest(sumX / n, sumY / n));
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
