/*
 * These tests check Utility's colour shifts, its point-in-rectangle test and its inset circle
 * drawing, which uses those shifts for the circle's two halves.
 */
using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void DarkAndLightColoursStopAtTheEnds()
        {
            // Subtracting 50 clamps at 0: 40 gives 0, while 200 gives 150 and 100 gives 50.
            Assert.Equal(Color.FromArgb(0, 150, 50).ToArgb(), Utility.getDarkColor(Color.FromArgb(40, 200, 100), 50).ToArgb());
            // Adding 50 clamps at 255: 230 and 250 give 255, while 100 gives 150.
            Assert.Equal(Color.FromArgb(255, 150, 255).ToArgb(), Utility.getLightColor(Color.FromArgb(230, 100, 250), 50).ToArgb());
        }

        [Fact]
        public void APointOnTheEdgeIsOutside()
        {
            var r = new Rectangle(10, 10, 20, 20);
            // The rectangle covers 10 to 30 on each axis. Point 11,29 is strictly inside, point
            // 10,20 lies on the left edge, and point 20,30 lies on the bottom edge, and both edge
            // points count as outside.
            Assert.True(Utility.isPointinRectangle(new Point(11, 29), r));
            Assert.False(Utility.isPointinRectangle(new Point(10, 20), r));
            Assert.False(Utility.isPointinRectangle(new Point(20, 30), r));
        }

        [Fact]
        public void TheInsetCircleIsDarkAboveLeftAndLightBelowRight()
        {
            using (var bitmap = new Bitmap(40, 40))
            {
                Graphics g = Graphics.FromImage(bitmap);
                g.Clear(Color.Black);
                // The Graphics is passed by reference and disposed by the test after drawing.
                Utility.DrawInsetCircle(ref g, new Rectangle(5, 5, 30, 30), new Pen(Color.Gray, 3));
                g.Dispose();
                Color dark = Utility.getDarkColor(Color.Gray, 50), light = Utility.getLightColor(Color.Gray, 50);
                // Quarters of the circle's bounds about its centre, 20, 20.
                var upperLeft = new Rectangle(0, 0, 16, 16);
                // Each colour must appear only in its own quarter, the dark one upper left and the
                // light one lower right, and never in the opposite quarter.
                var lowerRight = new Rectangle(24, 24, 16, 16);
                Assert.True(Count(bitmap, upperLeft, c => Same(c, dark)) > 5);
                Assert.Equal(0, Count(bitmap, upperLeft, c => Same(c, light)));
                Assert.True(Count(bitmap, lowerRight, c => Same(c, light)) > 5);
                Assert.Equal(0, Count(bitmap, lowerRight, c => Same(c, dark)));
            }
        }
    }
}
