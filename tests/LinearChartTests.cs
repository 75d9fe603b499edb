using System.Collections.Generic;
using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class LinearChartTests
    {
        // At the default 339 x 172 the cells, markers and pointer share the band of rows 66 to 81.
        private static readonly Rectangle band = new Rectangle(0, 66, 339, 16);

        [Fact]
        public void ThePointerShowsOnlyForAValueInTheRange()
        {
            var chart = new LinearChart { Size = new Size(339, 172), Value = 5 };
            using (Bitmap inside = Paint(chart))
                Assert.True(Count(inside, band, c => Same(c, Color.White)) > 10);
            chart.Value = 21;
            using (Bitmap outside = Paint(chart))
                Assert.Equal(0, Count(outside, band, c => Same(c, Color.White)));
        }

        [Fact]
        public void CellsAndMarkersPaintInTheirColours()
        {
            var chart = new LinearChart { Size = new Size(339, 172), Value = 100, GaugeColour = Color.Blue, PointPercentage = new[] { 50, 100 } };
            chart.DataMarkers = new Dictionary<int, LinearChart.DataMarker> { { 0, new LinearChart.DataMarker { Fill = Color.Red, Outline = Color.Black } } };
            using (Bitmap bitmap = Paint(chart))
            {
                // The faint white sheen over the upper part lifts every channel a little.
                Assert.True(Count(bitmap, band, c => c.B > 200 && c.R < 30) > 10);
                Assert.True(Count(bitmap, band, c => c.B > 100 && c.B < 160 && c.R < 30) > 10);
                Assert.True(Count(bitmap, band, c => c.R > 200 && c.G < 30) > 10);
            }
        }
    }
}
