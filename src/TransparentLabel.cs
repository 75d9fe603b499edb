using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
	/// <summary>
	/// Transparent Label Control
	/// </summary>
	public class TransparentLabel : Label
	{
		//use these styles for transparent control
		public TransparentLabel()
		{
			// Opaque skips erasing the background, so what lies beneath shows through; without
			// double buffering the text goes straight over it.
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
		}

		//override the CreateParams property
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x00000020;
				return cp;
			}
		}
	}

}
