using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class ProgressPanelTests
    {
        // With no texts the 12 pixel bar sits at the bottom: its outline's top edge is row 187.
        private static readonly ProgressPanel panel = new ProgressPanel { Size = new Size(200, 200) };
        private const int barTop = 200 - 1 - 12;

        private static int FilledWidth(int value)
        {
            panel.ProgressValue = value;
            using (Bitmap bitmap = Paint(panel))
                return Count(bitmap, new Rectangle(0, barTop + 5, 200, 1), c => Same(c, Color.FromArgb(224, 224, 224)));
        }

        /// <summary>
        /// The right end of the bar's outline, which stops short of the label.
        /// </summary>
        private static int BarRight(ProgressPanel.ProgressValueTypes type)
        {
            panel.ProgressValueType = type;
            return BarRight(panel);
        }

        private static int BarRight(ProgressPanel target)
        {
            using (Bitmap bitmap = Paint(target))
            {
                int right = 0;
                for (int x = 0; x < target.Width; x++)
                    if (Same(bitmap.GetPixel(x, target.Height - 1 - 12), Color.FromArgb(128, 128, 128)))
                        right = x;
                return right;
            }
        }

        private static ProgressPanel CountPanel(int min, int max, int value)
        {
            return new ProgressPanel { Size = new Size(200, 40), ProgressValueType = ProgressPanel.ProgressValueTypes.Count, ProgressMin = min, ProgressMax = max, ProgressValue = value };
        }

        [Fact]
        public void TheBarFillsToTheValueWithinTheRange()
        {
            Assert.True(FilledWidth(75) > FilledWidth(25));
        }

        [Fact]
        public void TheLabelTakesRoomFromTheBar()
        {
            panel.ProgressValue = 50;
            // "50 of 100" is wider than "50%", and None leaves the whole width to the bar.
            int count = BarRight(ProgressPanel.ProgressValueTypes.Count);
            int percentage = BarRight(ProgressPanel.ProgressValueTypes.Percentage);
            int none = BarRight(ProgressPanel.ProgressValueTypes.None);
            Assert.True(count < percentage && percentage < none);
            Assert.Equal(199, none);
        }

        [Fact]
        public void TheCountCountsFromTheMinimum()
        {
            // A finished task reads "5 of 5" whether its range is 0 to 5 or 5 to 10.
            using (Bitmap a = Paint(CountPanel(0, 5, 5)))
            using (Bitmap b = Paint(CountPanel(5, 10, 10)))
                Assert.False(Differ(a, b));
            // The total is the range: "9 of 9" is shorter than "9 of 10".
            Assert.True(BarRight(CountPanel(0, 9, 9)) > BarRight(CountPanel(0, 10, 9)));
        }
    }
}
