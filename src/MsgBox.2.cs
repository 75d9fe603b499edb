using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
	/// <summary>
	/// Indicates the buttons to display in a messagebox
	/// </summary>
	public enum MsgBoxButtons
	{
		/// <summary>
		/// The OK button
		/// </summary>
		OK,

		/// <summary>
		/// The OK and Cancel buttons
		/// </summary>
		OKCancel,

		/// <summary>
		/// The Abort, Retry, Ignore buttons
		/// </summary>
		AbortRetryIgnore,

		/// <summary>
		/// The Yes, No, Cancel buttons
		/// </summary>
		YesNoCancel,

		/// <summary>
		/// The Yes, No buttons
		/// </summary>
		YesNo,

		/// <summary>
		/// The Retry and Cancel buttons
		/// </summary>
		RetryCancel
	}

	/// <summary>
	/// Indicates the Icon to display in the messagebox
	/// </summary>
	public enum MsgBoxIcon
	{
		/// <summary>
		/// No Icon
		/// </summary>
		None = 0,
		/// <summary>
		/// The error Icon
		/// </summary>
		Error = 16,
		/// <summary>
		/// The Question Mark Icon
		/// </summary>
		Question = 32,
		/// <summary>
		/// The Warning Icon
		/// </summary>
		Warning = 48,
		/// <summary>
		/// The Information Icon
		/// </summary>
		Information = 64
	}

	/// <summary>
	/// The NORVOLIO MsgBox style form
	/// </summary>
	public class MsgBox : StyledForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbIcon;
		private Button button1;
		private Button button2;
		private Button button3;
		private System.Windows.Forms.RichTextBox rtbInfo;
		private MsgBoxButtons buttons_;
		private System.Media.SystemSound soundToPlay_;
		private System.Windows.Forms.CheckBox chkDontShowAgain;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rtbInfo = new System.Windows.Forms.RichTextBox();
			this.button3 = new NORVOLIO.GUIComponents.Button();
			this.button2 = new NORVOLIO.GUIComponents.Button();
			this.button1 = new NORVOLIO.GUIComponents.Button();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.chkDontShowAgain = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// rtbInfo
			// 
			this.rtbInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbInfo.ForeColor = System.Drawing.Color.White;
			this.rtbInfo.Location = new System.Drawing.Point(82, 36);
			this.rtbInfo.MaximumSize = new System.Drawing.Size(600, 600);
			this.rtbInfo.Name = "rtbInfo";
			this.rtbInfo.ReadOnly = true;
			this.rtbInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rtbInfo.Size = new System.Drawing.Size(297, 109);
			this.rtbInfo.TabIndex = 4;
			this.rtbInfo.Text = "";
			this.rtbInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbInfo_LinkClicked);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button3.Inverted = false;
			this.button3.Location = new System.Drawing.Point(142, 151);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "button3";
			this.button3.TextAlpha = ((byte)(255));
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Inverted = false;
			this.button2.Location = new System.Drawing.Point(223, 151);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "button2";
			this.button2.TextAlpha = ((byte)(255));
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Inverted = false;
			this.button1.Location = new System.Drawing.Point(304, 151);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.TextAlpha = ((byte)(255));
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pbIcon
			// 
			this.pbIcon.Location = new System.Drawing.Point(12, 36);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(64, 64);
			this.pbIcon.TabIndex = 0;
			this.pbIcon.TabStop = false;
			// 
			// chkDontShowAgain
			// 
			this.chkDontShowAgain.AutoSize = true;
			this.chkDontShowAgain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkDontShowAgain.ForeColor = System.Drawing.Color.Silver;
			this.chkDontShowAgain.Location = new System.Drawing.Point(11, 154);
			this.chkDontShowAgain.Name = "chkDontShowAgain";
			this.chkDontShowAgain.Size = new System.Drawing.Size(125, 18);
			this.chkDontShowAgain.TabIndex = 5;
			this.chkDontShowAgain.Text = "Don\'t Show Again";
			this.chkDontShowAgain.UseVisualStyleBackColor = true;
			this.chkDontShowAgain.Visible = false;
			// 
			// MsgBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(391, 190);
			this.ControlBox = false;
			this.Controls.Add(this.chkDontShowAgain);
			this.Controls.Add(this.rtbInfo);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pbIcon);
			this.Name = "MsgBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MessageBox";
			this.Load += new System.EventHandler(this.MsgBox_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Allows you to show/hide the 'Don't Show Again' checkbox, and retrieve its value when the Form is closed.
		/// If the checkbox is not shown, it returns False.
		/// </summary>
		public bool DontShowAgain
		{
			// Setting any value also shows the checkbox, so a caller that never sets it gets false
			// from the getter.
			set
			{
				chkDontShowAgain.Checked = value;
				chkDontShowAgain.Visible = true;
			}
			get
			{
				return chkDontShowAgain.Checked;
			}
		}

		/// <summary>
		/// Create and display a Message Box
		/// </summary>
		/// <param name="messageText">The message text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <param name="buttons">the buttons to display</param>
		/// <param name="icon">The icon to diplay</param>
		public MsgBox(string messageText, string title, MsgBoxButtons buttons, MsgBoxIcon icon)
		{
			//required by the Forms Designer
			InitializeComponent();
			if (String.IsNullOrEmpty(title))
				this.Text = "Message";
			else
				this.Text = title;
			buttons_ = buttons;
			pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
			// None, or any value not listed, leaves no image and a null sound, so Load plays
			// nothing.
			switch (icon)
			{
				case MsgBoxIcon.Information:
					pbIcon.Image = Properties.Resources.InfoIcon;
					soundToPlay_ = SystemSounds.Asterisk;
					break;
				case MsgBoxIcon.Warning:
				// Error reuses the warning image and sound.
				case MsgBoxIcon.Error:
					pbIcon.Image = Properties.Resources.WarningIcon;
					soundToPlay_ = SystemSounds.Exclamation;
					break;
				case MsgBoxIcon.Question:
					pbIcon.Image = Properties.Resources.QuestionIcon;
					soundToPlay_ = SystemSounds.Question;
					break;
			}
			// The text box takes the form's back colour so its text looks drawn straight on the
			// dialog.
			rtbInfo.BackColor = this.BackColor;
			rtbInfo.Text = messageText;
			//size the text box
			Size size = rtbInfo.PreferredSize;
			// PreferredSize is only allowed to grow the box; the designer size of 297 by 109 is
			// the minimum, and the designer MaximumSize of 600 by 600 caps growth.
			if (size.Width < (rtbInfo.Size.Width))
				size.Width = rtbInfo.Size.Width;
			if (size.Height < rtbInfo.Size.Height)
				size.Height = rtbInfo.Size.Height;
			rtbInfo.Size = size;
			// The form width follows the text box. Buttons are anchored top and right, so they
			// stay against the right edge as the form widens.
			this.Width = rtbInfo.Left + rtbInfo.Width + 12;
			// The checkbox and all three buttons share one row 6 pixels below the sized text box,
			// so they follow its final height.
			chkDontShowAgain.Top = button1.Top = button2.Top = button3.Top = rtbInfo.Top + rtbInfo.Height + 6;
			this.Height = button1.Top + button1.Height + 12;
			// button1 is the rightmost button and always carries the last choice (OK, Cancel, No
			// or Ignore). The click handlers below must use the same mapping as this switch.
			switch (buttons_)
			{
				case MsgBoxButtons.OK:
					button1.Text = "OK";
					this.AcceptButton = button1;
					button2.Visible = false;
					button3.Visible = false;
					break;
				case MsgBoxButtons.OKCancel:
					button1.Text = "Cancel";
					this.CancelButton = button1;
					button2.Text = "OK";
					this.AcceptButton = button2;
					button3.Visible = false;
					break;
				case MsgBoxButtons.YesNoCancel:
					button1.Text = "Cancel";
					this.CancelButton = button1;
					button2.Text = "&No";
					button3.Text = "&Yes";
					break;
				// YesNo sets neither AcceptButton nor CancelButton, so Enter and Escape pick
				// nothing by default.
				case MsgBoxButtons.YesNo:
					button1.Text = "&No";
					button2.Text = "&Yes";
					button3.Visible = false;
					break;
				case MsgBoxButtons.RetryCancel:
					button1.Text = "Cancel";
					this.CancelButton = button1;
					button2.Text = "&Retry";
					button3.Visible = false;
					break;
				case MsgBoxButtons.AbortRetryIgnore:
					button1.Text = "&Ignore";
					button2.Text = "&Retry";
					button3.Text = "&Abort";
					break;
			}
		}

		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="text">the text to display</param>
		/// <returns></returns>
		public static DialogResult Show(String text)
		{
			// With a null title, the constructor uses "Message" instead.
			using (MsgBox mb = new MsgBox(text,null, MsgBoxButtons.OK, MsgBoxIcon.Information))
				return mb.ShowDialog();
		}

		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="text">the text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <returns></returns>
		public static DialogResult Show(String text, String title)
		{
			using (MsgBox mb = new MsgBox(text, title, MsgBoxButtons.OK, MsgBoxIcon.Information))
				return mb.ShowDialog();
		}

		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="text">the text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <param name="buttons">The buttons to display</param>
		/// <returns></returns>
		public static DialogResult Show(String text, String title, MsgBoxButtons buttons)
		{
			using (MsgBox mb = new MsgBox(text, title, buttons, MsgBoxIcon.Information))
				return mb.ShowDialog();
		}

		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="text">the text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <param name="buttons">The buttons to display</param>
		/// <param name="icon">The icon to display</param>
		/// <returns></returns>
		public static DialogResult Show(String text, String title, MsgBoxButtons buttons, MsgBoxIcon icon)
		{
			using (MsgBox mb = new MsgBox(text, title, buttons, icon))
				return mb.ShowDialog();
		}


		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="parent">The Form to show this messagebox as parent of</param>
		/// <param name="text">the text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <param name="buttons">The buttons to display</param>
		/// <param name="icon">The icon to display</param>
		/// <returns></returns>
		public static DialogResult Show(System.Windows.Forms.Form parent, String text, String title, MsgBoxButtons buttons, MsgBoxIcon icon)
		{
			using (MsgBox mb = new MsgBox(text, title, buttons, icon))
				return mb.ShowDialog(parent);
		}

		/// <summary>
		/// ShowDialg a MessageBox
		/// </summary>
		/// <param name="parent">The Form to show this messagebox as parent of</param>
		/// <param name="text">the text to display</param>
		/// <param name="title">The title of the MessageBox</param>
		/// <param name="buttons">The buttons to display</param>
		/// <param name="icon">The icon to display</param>
		/// <param name="dontShowAgain">Indicates whether or not the user has checked 'Don't Show Again'</param>
		/// <returns></returns>
		public static DialogResult Show(System.Windows.Forms.Form parent, String text, String title, MsgBoxButtons buttons, MsgBoxIcon icon, out bool dontShowAgain)
		{
			MsgBox mb = new MsgBox(text, title, buttons, icon);
			// Setting the value here is what makes the checkbox visible. The result is read only
			// after the modal dialog closes.
			mb.DontShowAgain = false;
			DialogResult result = mb.ShowDialog(parent);
			dontShowAgain = mb.DontShowAgain;
			mb.Dispose();
			return result;
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it with that value.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			switch (buttons_)
			{
				case MsgBoxButtons.OK:
					this.DialogResult = DialogResult.OK;
					break;
				case MsgBoxButtons.OKCancel:
				case MsgBoxButtons.YesNoCancel:
				case MsgBoxButtons.RetryCancel:
					this.DialogResult = DialogResult.Cancel;
					break;
				case MsgBoxButtons.YesNo:
					this.DialogResult = DialogResult.No;
					break;
				case MsgBoxButtons.AbortRetryIgnore:
					this.DialogResult = DialogResult.Ignore;
					break;
                // Every set is handled above.
                default:
					throw new InvalidOperationException("Invalid button value");
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			switch (buttons_)
			{
				case MsgBoxButtons.OKCancel:
					this.DialogResult = DialogResult.OK;
					break;
				case MsgBoxButtons.YesNoCancel:
					this.DialogResult = DialogResult.No;
					break;
				case MsgBoxButtons.RetryCancel:
					this.DialogResult = DialogResult.Retry;
					break;
				case MsgBoxButtons.YesNo:
					this.DialogResult = DialogResult.Yes;
					break;
				case MsgBoxButtons.AbortRetryIgnore:
					this.DialogResult = DialogResult.Retry;
					break;
                // OK hides this button, so nothing reaches here.
                default:
					throw new InvalidOperationException("Invalid button value");
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			switch (buttons_)
			{
				case MsgBoxButtons.YesNoCancel:
					this.DialogResult = DialogResult.Yes;
					break;
				case MsgBoxButtons.AbortRetryIgnore:
					this.DialogResult = DialogResult.Abort;
					break;
                // Only YesNoCancel and AbortRetryIgnore show this button.
                default:
					throw new InvalidOperationException("Invalid button value");
			}
		}

		private void MsgBox_Load(object sender, EventArgs e)
		{
			// The sound is played on Load, so it sounds when the dialog appears rather than when
			// it is built.
			if (soundToPlay_ != null)
				soundToPlay_.Play();

		}

		private void rtbInfo_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// The link text is passed to the shell as it appears in the message, so a link opens
			// with whatever the system associates with it.
			System.Diagnostics.Process.Start(e.LinkText);
		}
	}
}
