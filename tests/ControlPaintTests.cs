using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    /// <summary>
    /// The smaller painted controls, each painted as its own Paint would.
    /// </summary>
    public class ControlPaintTests
    {
        [Fact]
        public void ACheckedRadioButtonPaintsTheDot()
        {
            var radio = new NORVOLIORadioButton { Size = new Size(100, 20), Text = "Dot" };
            using (Bitmap unchecked_ = Paint(radio))
            {
                radio.Checked = true;
                using (Bitmap checked_ = Paint(radio))
                    Assert.True(Differ(unchecked_, checked_));
            }
        }

        [Fact]
        public void TheLabelPlacesItsTextByTextAlign()
        {
            var label = new NORVOLIOLabel { Size = new Size(200, 100), Text = "Text", TextAlign = ContentAlignment.TopLeft };
            var topLeft = new Rectangle(0, 0, 100, 50);
            var bottomRight = new Rectangle(100, 50, 100, 50);
            Func<Color, bool> text = c => !Same(c, SystemColors.Control);
            using (Bitmap bitmap = Paint(label))
            {
                Assert.True(Count(bitmap, topLeft, text) > 0);
                Assert.Equal(0, Count(bitmap, bottomRight, text));
            }
            label.TextAlign = ContentAlignment.BottomRight;
            using (Bitmap bitmap = Paint(label))
            {
                Assert.Equal(0, Count(bitmap, topLeft, text));
                Assert.True(Count(bitmap, bottomRight, text) > 0);
            }
        }

        [Fact]
        public void TheLabelShadowIsDarkAndCanBeTurnedOff()
        {
            var label = new NORVOLIOLabel { Size = new Size(200, 40), Text = "Shadow" };
            // The text's grey over the light background never gets as dark as the shadow.
            using (Bitmap shadowed = Paint(label))
                Assert.True(Count(shadowed, c => c.R < 180) > 0);
            label.Shadow = false;
            using (Bitmap plain = Paint(label))
                Assert.Equal(0, Count(plain, c => c.R < 180));
        }

        [Fact]
        public void TheTransparentLabelLeavesTheBackgroundAsItWas()
        {
            var label = new TransparentLabel { Size = new Size(100, 20), Text = "Hi" };
            using (var bitmap = new Bitmap(100, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Magenta);
                label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 20));
                Assert.True(Count(bitmap, c => !Same(c, Color.Magenta)) > 0);
                Assert.Equal(0, Count(bitmap, new Rectangle(50, 0, 50, 20), c => !Same(c, Color.Magenta)));
            }
        }

        [Fact]
        public void TheTintColoursTheFilledPanel()
        {
            var panel = new Panel { Size = new Size(100, 100) };
            using (Bitmap plain = Paint(panel))
            {
                panel.Tint = Color.FromArgb(0, 0, 100);
                using (Bitmap tinted = Paint(panel))
                {
                    Color before = plain.GetPixel(50, 70), after = tinted.GetPixel(50, 70);
                    Assert.True(after.B - after.R > before.B - before.R);
                }
            }
        }

        [Fact]
        public void AnUnfilledPanelCentresItsCaptionInTheHeaderBar()
        {
            var panel = new Panel { Size = new Size(200, 100), Filled = false, PanelText = "", ForeColor = Color.White, BackColor = Color.Black };
            using (Bitmap empty = Paint(panel))
            {
                panel.PanelText = "Caption";
                using (Bitmap caption = Paint(panel))
                {
                    Func<Rectangle, int> changed = area => Count(caption, area, c => c.R > 200);
                    Assert.True(changed(new Rectangle(70, 0, 60, 24)) > 0);
                    Assert.Equal(0, changed(new Rectangle(0, 0, 60, 24)) + changed(new Rectangle(0, 24, 200, 76)));
                    Assert.Equal(0, Count(empty, c => c.R > 200));
                    Assert.True(empty.GetPixel(100, 12).R > 0 && empty.GetPixel(100, 60).R == 0);
                }
            }
        }

        [Fact]
        public void PictureBoxExFramesTheImageInBorderColor()
        {
            var picture = new PictureBoxEx { Size = new Size(50, 50), BackColor = Color.Black, BorderColor = Color.Red };
            using (Bitmap framed = Paint(picture))
            {
                Assert.True(framed.GetPixel(0, 25).R > 150);
                Assert.Equal(0, framed.GetPixel(25, 25).R);
            }
            picture.BorderColor = null;
            using (Bitmap plain = Paint(picture))
                Assert.Equal(0, Count(plain, c => c.R > 0));
        }
    }
}
