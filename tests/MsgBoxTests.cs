using System;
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

        [Theory]
        [InlineData(MsgBoxButtons.OK, "OK", "OK")]
        [InlineData(MsgBoxButtons.OKCancel, "OK Cancel", "OK Cancel")]
        [InlineData(MsgBoxButtons.AbortRetryIgnore, "&Abort &Retry &Ignore", "Abort Retry Ignore")]
        [InlineData(MsgBoxButtons.YesNoCancel, "&Yes &No Cancel", "Yes No Cancel")]
        [InlineData(MsgBoxButtons.YesNo, "&Yes &No", "Yes No")]
        [InlineData(MsgBoxButtons.RetryCancel, "&Retry Cancel", "Retry Cancel")]
        public void EachButtonGivesItsResult(MsgBoxButtons buttons, string texts, string results)
        {
            string[] expected = results.Split(' ');
            for (int i = 0; i < expected.Length; i++)
            {
                string shown = null;
                WhenShown<MsgBox>(box =>
                {
                    var visible = box.Controls.OfType<Button>().Where(b => b.Visible).OrderBy(b => b.Left).ToList();
                    shown = string.Join(" ", visible.Select(b => b.Text));
                    visible[i].PerformClick();
                });
                DialogResult result = MsgBox.Show("Text", "Title", buttons, MsgBoxIcon.None);
                Assert.Equal(texts, shown);
                Assert.Equal((DialogResult)Enum.Parse(typeof(DialogResult), expected[i]), result);
            }
        }

        [Fact]
        public void DontShowAgainReturnsWhetherItWasTicked()
        {
            bool shownUnticked = false;
            WhenShown<MsgBox>(box =>
            {
                CheckBox dontShowAgain = box.Controls.OfType<CheckBox>().Single();
                shownUnticked = dontShowAgain.Visible && !dontShowAgain.Checked;
                dontShowAgain.Checked = true;
                box.AcceptButton.PerformClick();
            });
            bool ticked;
            MsgBox.Show(null, "Text", "Title", MsgBoxButtons.OK, MsgBoxIcon.None, out ticked);
            Assert.True(shownUnticked);
            Assert.True(ticked);
        }
    }
}
