using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class ButtonTests
    {
        private class PressableButton : Button
        {
            public void Hover()
            {
                OnMouseEnter(System.EventArgs.Empty);
            }

            public void Press()
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            }
        }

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

        [Fact]
        public void HoverLightensAndInvertedSwapsThePressedLook()
        {
            var size = new Size(120, 40);
            var hovered = new PressableButton { Size = size };
            var pressed = new PressableButton { Size = size };
            var inverted = new PressableButton { Size = size, Inverted = true };
            hovered.Hover();
            pressed.Press();
            using (Bitmap atRest = Paint(new PressableButton { Size = size }))
            using (Bitmap hoveredLook = Paint(hovered))
            using (Bitmap pressedLook = Paint(pressed))
            using (Bitmap invertedLook = Paint(inverted))
            {
                Assert.True(hoveredLook.GetPixel(60, 30).R > atRest.GetPixel(60, 30).R);
                Assert.True(Differ(atRest, pressedLook));
                Assert.False(Differ(pressedLook, invertedLook));
                inverted.Press();
                using (Bitmap invertedPressed = Paint(inverted))
                    Assert.False(Differ(atRest, invertedPressed));
            }
        }

        [Fact]
        public void TheImageFadesWhenDisabled()
        {
            using (var image = new Bitmap(16, 16))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                // The image sits 8 pixels from the left, centred in the height.
                var button = new Button("Go") { Size = new Size(120, 40), Image = image, ImageSize = new Size(16, 16) };
                using (Bitmap enabled = Paint(button))
                    Assert.True(Same(enabled.GetPixel(16, 20), Color.Red));
                button.Enabled = false;
                using (Bitmap disabled = Paint(button))
                    Assert.True(disabled.GetPixel(16, 20).R < 200);
            }
        }
    }
}
