/*
 * These tests exercise StyledForm by calling its protected mouse handlers and by rendering it to
 * bitmaps. The nested PressableForm subclass lets a test press at client points and, for drags,
 * also moves the real cursor. Each test shows or paints the form, acts on it, and then checks
 * visibility, closing, location, size or counts of matching pixels.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class StyledFormTests
    {
        /// <summary>
        /// A StyledForm that a test can press the mouse on, as a user would.
        /// </summary>
        private class PressableForm : StyledForm
        {
            public void Press(int x, int y)
            {
                // The press is always a single left click at the given client coordinates.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }

            /// <summary>
            /// Moves the pointer to the screen point with the left button held, then lets go.
            /// </summary>
            public void DragTo(Point screen)
            {
                // The cursor is moved first because the move and up events carry only zero
                // coordinates, so the form has to learn where the drag ended from the cursor's
                // screen position.
                Cursor.Position = screen;
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        [Fact]
        public void TheTriangleShowsAndHidesTheNotifications()
        {
            using (var form = new PressableForm { NotificationsEnabled = true })
            {
                form.Show();
                NotificationPanel panel = form.Controls.OfType<NotificationPanel>().Single();
                Assert.False(panel.Visible);
                // A point near the top-left corner is expected to toggle the notification panel. A
                // second press at the same point hides it again.
                form.Press(12, 12);
                Assert.True(panel.Visible);
                // The panel's first child is expected to hold two notification items.
                Assert.Equal(2, panel.Controls[0].Controls.OfType<NotificationItemPanel>().Count());
                form.Press(12, 12);
                Assert.False(panel.Visible);
            }
        }

        [Fact]
        public void AChildPaintsItselfInsideItsOwnArea()
        {
            using (var form = new StyledForm { Text = "", NotificationsEnabled = true })
            {
                var box = new NORVOLIOCheckBox { Text = "Hello", Bounds = new Rectangle(50, 60, 120, 20) };
                form.Controls.Add(box);
                // Only the check box is rendered, on its own and in its own coordinates. Finding
                // more than ten pixels with red above 150 shows that it painted its content there.
                using (Bitmap bitmap = Paint(box))
                    Assert.True(Count(bitmap, c => c.R > 150) > 10);
            }
        }

        [Fact]
        public void InfoTextWithoutAnIconEndsBeforeTheCloseBox()
        {
            using (var form = new StyledForm { Text = "", InfoText = "Info", Size = new Size(400, 200) })
            using (Bitmap bitmap = Paint(form))
            {
                // White text, inside the light grey border.
                Assert.Equal(0, Count(bitmap, new Rectangle(2, 2, 198, 22), c => c.R > 230 && c.G > 230));
                // This area spans x 200 to 200 + 161 = 361, which stops 39 pixels short of the
                // 400-pixel width. Together with the empty left half, this places the text on the
                // right, ending before the close box.
                Assert.True(Count(bitmap, new Rectangle(200, 2, 400 - 24 - 15 - 200, 22), c => c.R > 230 && c.G > 230) > 10);
            }
        }

        /// <summary>
        /// With ControlBox on, the form closes, or it only hides if HideOnCloseButtonClick is set.
        /// With ControlBox off, the press does nothing and the form stays visible.
        /// </summary>
        [Theory]
        [InlineData(true, false, true, false)]
        [InlineData(true, true, false, false)]
        [InlineData(false, false, false, true)]
        public void TheCloseBoxClosesOrHides(bool controlBox, bool hide, bool closed, bool visible)
        {
            using (var form = new PressableForm { ControlBox = controlBox, HideOnCloseButtonClick = hide })
            {
                bool wasClosed = false;
                form.FormClosed += (s, e) => wasClosed = true;
                form.Show();
                // This presses 12 pixels in from the right edge of the title area.
                form.Press(form.Width - 12, 12);
                Assert.Equal(closed, wasClosed);
                Assert.Equal(visible, form.Visible);
            }
        }

        [Fact]
        public void TheBarMovesTheFormAndTheCornerResizesIt()
        {
            using (var form = new PressableForm { AllowResize = true, StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(300, 200) })
            {
                form.Show();
                form.Press(50, 10);
                form.DragTo(new Point(300, 250));
                // The form keeps the offset of the press: 300 − 50 = 250 and 250 − 10 = 240.
                Assert.Equal(new Point(250, 240), form.Location);

                // The cursor is placed before the corner press, so the resize is measured from
                // 500,400. Dragging to 540,410 adds 40 by 10, which gives 340 by 210.
                Cursor.Position = new Point(500, 400);
                form.Press(290, 190);
                form.DragTo(new Point(540, 410));
                Assert.Equal(new Size(340, 210), form.Size);
            }
        }
    }
}
