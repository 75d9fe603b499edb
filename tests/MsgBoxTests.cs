using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NORVOLIO.GUIComponents.Tests.TestHelpers;

namespace NORVOLIO.GUIComponents.Tests
{
    public class MsgBoxTests
    {
        [Theory]
        [InlineData(MsgBoxIcon.Information, true)]
        [InlineData(MsgBoxIcon.Warning, true)]
        [InlineData(MsgBoxIcon.Question, true)]
        [InlineData(MsgBoxIcon.None, false)]
        public void TheIconGivesTheDialogItsImage(MsgBoxIcon icon, bool hasImage)
        {
            Image image = null;
            WhenShown<MsgBox>(box =>
            {
                image = box.Controls.OfType<PictureBox>().Single().Image;
                box.AcceptButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, MsgBox.Show("Text", "Title", MsgBoxButtons.OK, icon));
            Assert.Equal(hasImage, image != null);
        }
    }
}
