/*
 * These tests drive the modal UserInput dialog. A Shown handler runs once the dialog is up: it
 * sets or counts the NumericUpDown entries and then clicks a button, so GetInput returns instead
 * of waiting for a user.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORVOLIO.GUIComponents.Tests
{
    public class UserInputTests
    {
        [Fact]
        public void GetInputReturnsTheChoiceAndBothValues()
        {
            var input = new UserInput("Text", "Title", new UserInput.NumericEntryDef("First", 0, 10), new UserInput.NumericEntryDef("Second", 0, 100, 50));
            input.Shown += (s, e) =>
            {
                // The entries are sorted by Top, so index 0 is taken to be the first definition.
                var entries = input.Controls.OfType<NumericUpDown>().OrderBy(n => n.Top).ToList();
                entries[0].Value = 7;
                entries[1].Value = 60;
                input.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            UserInput.UserInputResult result = input.GetInput();
            Assert.Equal(DialogResult.OK, result.Result);
            Assert.Equal(7, result.Entry1Value);
            Assert.Equal(60, result.Entry2Value);
        }

        [Fact]
        public void WithoutAFirstEntryNeitherEntryShows()
        {
            // With no first definition, the test expects the second entry to stay hidden as well.
            var input = new UserInput("Text", "Title", null, new UserInput.NumericEntryDef("Second", 0, 100));
            // The value −1 shows whether the handler never ran.
            int visible = -1;
            input.Shown += (s, e) =>
            {
                visible = input.Controls.OfType<NumericUpDown>().Count(n => n.Visible);
                input.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
            };
            Assert.Equal(DialogResult.Cancel, input.GetInput().Result);
            Assert.Equal(0, visible);
        }
    }
}
