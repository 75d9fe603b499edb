using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
    partial class NotificationItemPanel : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components = null;

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Name = "Panel";
            this.Paint += new PaintEventHandler(Panel_Paint);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
