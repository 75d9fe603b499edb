using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
namespace NORVOLIO.GUIComponents
{
    public partial class ProgressPanel: Panel
    {
        private IContainer components;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Name = "Panel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            this.ResumeLayout(false);
        }
    }
}
