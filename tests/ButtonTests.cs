using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void FireMnemonicClicksOnItsKeyOnly()
        {
            int clicks = 0;
            var button = new Button("&Go", (s, e) => clicks++);
            Assert.True(button.FireMnemonic('g'));
            Assert.Equal(1, clicks);
            Assert.False(button.FireMnemonic('x'));
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void ADisabledButtonShowsItsReason()
        {
            var button = new Button("Go") { Size = new Size(120, 40), Enabled = false };
            using (Bitmap without = Paint(button))
            {
                button.DisabledReasonText = "Busy";
                using (Bitmap with = Paint(button))
                    Assert.True(Differ(without, with));
            }
        }

        [Fact]
        public void TheProgressBarFillsToProgressValue()
        {
            var button = new Button("Go") { Size = new Size(120, 40), ProgressBar = true };
            // The bar lies in the lower half, under the text.
            var bar = new Rectangle(0, 20, 120, 20);
            button.ProgressValue = 20;
            using (Bitmap low = Paint(button))
            {
                button.ProgressValue = 80;
                using (Bitmap high = Paint(button))
                    Assert.True(Count(high, bar, c => c.R > 180) > Count(low, bar, c => c.R > 180));
            }
        }
    }
}
