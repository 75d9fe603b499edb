using System.Drawing;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class NORVOLIOCheckBoxTests
    {
        [Fact]
        public void CheckedPaintsTheTick()
        {
            var box = new NORVOLIOCheckBox { Size = new Size(100, 20), Text = "Tick" };
            using (Bitmap unchecked_ = Paint(box))
            {
                box.Checked = true;
                using (Bitmap checked_ = Paint(box))
                    Assert.True(Differ(unchecked_, checked_));
            }
        }
    }
}
