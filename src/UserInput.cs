/*
 * Shows a modal prompt with a message and up to two bounded integer entries. The constructor
 * copies each entry definition into a label and an up-down control, and hides the controls of any
 * entry that is not given. GetInput shows the dialog, waits for it to close, and returns the close
 * result with both entry values. The OK and Cancel handlers set DialogResult, which ends the modal
 * loop.
 */
using System;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
   public partial class UserInput : StyledForm
   {
      /// <summary>
      /// Both values are filled in even after Cancel or when an entry is hidden, so check Result
      /// first.
      /// </summary>
      public struct UserInputResult
      {
         public DialogResult Result;
         public int Entry1Value;
         public int Entry2Value;
      }


      public class NumericEntryDef
      {
         public string Title;
         public int Min;
         public int Max;
         public int Value;

         /// <summary>
         /// With no value given, the entry starts at its minimum.
         /// </summary>
         public NumericEntryDef( string title, int min, int max )
         {
            Title = title;
            Min = min;
            Max = max;
            Value = min;
         }


         public NumericEntryDef( string title, int min, int max, int value )
         {
            Title = title;
            Min = min;
            Max = max;
            Value = value;
         }
      }

      public UserInput( string text,
                        string title,
                        NumericEntryDef numericEntry1,
                        NumericEntryDef numericEntry2 )
      {
         InitializeComponent();
         lblInfo.Text = text;
         this.Text = title;

         // The second entry is used only when the first is present; a null first entry hides both
         // entries.
         if (numericEntry1 != null)
         {
            lblEntry1.Text = numericEntry1.Title;
            // Minimum and Maximum are set before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range.
            nud1.Minimum = numericEntry1.Min;
            nud1.Maximum = numericEntry1.Max;
            nud1.Value = numericEntry1.Value;

            if (numericEntry2 != null)
            {
               lblEntry2.Text = numericEntry2.Title;
               nud2.Minimum = numericEntry2.Min;
               nud2.Maximum = numericEntry2.Max;
               nud2.Value = numericEntry2.Value;
            }
            else
            {
              nud2.Visible = false;
              lblEntry2.Visible = false;
            }
         }
         else
         {
            lblEntry1.Visible = false;
            lblEntry2.Visible = false;
            nud1.Visible = false;
            nud2.Visible = false;
         }
      }


      public UserInputResult GetInput()
      {
         UserInputResult result = new UserInputResult();
         result.Result = ShowDialog();
         // The values are read after the dialog closes; the cast turns the control's decimal into
         // an int.
         result.Entry1Value = (int)nud1.Value;
         result.Entry2Value = (int)nud2.Value;
         return result;
      }


      private void btnOK_Click( object sender, EventArgs e )
      {
         // Setting DialogResult on a modal form closes it, and ShowDialog in GetInput returns this
         // value.
         DialogResult = DialogResult.OK;
      }


      private void btnCancel_Click( object sender, EventArgs e )
      {
         DialogResult = DialogResult.Cancel;
      }
   }
}
