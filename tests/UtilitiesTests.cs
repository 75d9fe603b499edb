/*
 * Lighten with factor 1 must keep every colour unchanged, including a partly transparent one. It
 * must clamp white at white, turn any colour black with factor 0, and lower every channel with
 * factor 0.5.
 */
using System.Drawing;
using Xunit;

namespace NORVOLIO.GUIComponents.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void LightenScalesLuminosityWithinBlackAndWhite()
        {
            foreach (Color c in new[] { Color.FromArgb(128, 200, 30, 90), ColourScheme.BackColour4, Color.FromArgb(12, 250, 131), Color.Orange })
            {
                Assert.Equal(c.ToArgb(), Utilities.Lighten(c, 1.0).ToArgb());
            }
            Assert.Equal(Color.White.ToArgb(), Utilities.Lighten(Color.White, 1.6).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), Utilities.Lighten(Color.FromArgb(200, 100, 50), 0).ToArgb());

            Color darker = Utilities.Lighten(Color.FromArgb(200, 100, 50), 0.5);
            Assert.True(darker.R < 200 && darker.G < 100 && darker.B < 50);
        }
    }
}
