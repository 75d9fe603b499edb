/*
 * Shows a modal message dialog on the styled borderless form. The constructor fills in the title,
 * icon, sound and message, sizes the read-only text box to its content, lays the form out around
 * it and labels up to three buttons for the chosen button set. The static Show overloads build a
 * dialog, run it with ShowDialog and dispose of it, returning the DialogResult a click handler
 * set. The button set is kept in buttons_ because each click handler reads it again to turn a
 * physical button into a result, so the constructor's labels and the handlers' results must agree.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
    public class MsgBox : StyledForm
    {
        // Fields
        private MsgBoxButtons buttons_;
        private System.ComponentModel.IContainer components;
        private PictureBox pbIcon;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Chosen alongside the icon and played on Load. It stays null for an icon value that no
        /// case of the constructor's switch handles.
        /// </summary>
        private SystemSound soundToPlay_;
        private RichTextBox rtbInfo;
        private CheckBox chkDontShowAgain;

        // Properties
        public bool DontShowAgain
        {
            get { return this.chkDontShowAgain.Checked; }
            // Assigning the property, even to false, also shows the check box, which the designer
            // hides, so the box appears only for callers that assign it.
            set { this.chkDontShowAgain.Checked = value; this.chkDontShowAgain.Visible = true; }
        }

        // Methods
        public MsgBox(string messageText, string title, MsgBoxButtons buttons, MsgBoxIcon icon)
        {
            this.InitializeComponent();
            if (string.IsNullOrEmpty( title))
            {
                this.Text = "Message";
            }
            else
            {
                this.Text = title;
            }
            this.buttons_ = buttons;
            this.pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
           
            // Error and Warning share the warning image and the Exclamation sound. An icon value
            // with no case here leaves the picture box empty and soundToPlay_ null.
            switch (icon)
            {
                case MsgBoxIcon.Information:
                    this.pbIcon.Image = Properties.Resources .InfoIcon ;
                    this.soundToPlay_ = SystemSounds.Asterisk;
                    break;

                case MsgBoxIcon.Error:
                case MsgBoxIcon.Warning:
                    this.pbIcon.Image = Properties.Resources.WarningIcon;
                    this.soundToPlay_ = SystemSounds.Exclamation;
                    break;

                case MsgBoxIcon.Question:
                    this.pbIcon.Image = Properties.Resources.QuestionIcon;
                    this.soundToPlay_ = SystemSounds.Question;
                    break;
            }
            // Matching the form's back colour makes the borderless text box blend into the dialog.
            rtbInfo.BackColor = this.BackColor  ;
            rtbInfo.Text = messageText;
            // The size the text wants, raised to at least the designer size of 297 by 109, so
            // short messages keep the default layout. The designer's MaximumSize of 600 by 600 and
            // vertical scroll bar bound how far it grows.
            Size s = rtbInfo.PreferredSize;
            if (s.Width < rtbInfo.Size.Width)
            {
                s.Width = rtbInfo.Size.Width;
            }
            if (s.Height < rtbInfo.Size.Height)
            {
                s.Height = rtbInfo.Size.Height;
            }
              
            rtbInfo.Size = s;
            // The form is fitted around the text box with a 12-pixel margin. At the default size,
            // Width = 82 + 297 + 12 = 391, the row of controls moves to Top = 36 + 109 + 6 = 151,
            // and Height = 151 + 23 + 12 = 186. The buttons are anchored Top and Right, so
            // widening the form carries them to the new right edge.
            this.Width = rtbInfo.Left + rtbInfo.Width + 12;            
            this.chkDontShowAgain.Top = this.button1.Top = this.button2.Top = this.button3.Top = rtbInfo.Top + rtbInfo.Height + 6;
            this.Height = this.button1.Top + this.button1.Height + 12;

            // From left to right the buttons are button3, button2, button1, so button1 is
            // rightmost and holds Cancel, No or Ignore. These labels must match the click handlers
            // below.
            switch (this.buttons_)
            {
                case MsgBoxButtons.OK:
                    this.button1.Text = "OK";
                    // Enter clicks OK, and the two unused buttons are hidden.
                    this.AcceptButton = this.button1;
                    this.button2.Visible = false;
                    this.button3.Visible = false;
                    return;

                case MsgBoxButtons.OKCancel:
                    this.button1.Text = "Cancel";
                    this.CancelButton = this.button1;
                    this.button2.Text = "OK";
                    this.AcceptButton = this.button2;
                    this.button3.Visible = false;
                    return;

                // All three buttons are used, so none is hidden; Escape answers Cancel.
                case MsgBoxButtons.YesNoCancel:
                    this.button1.Text = "Cancel";
                    this.CancelButton = this.button1;
                    this.button2.Text = "&No";
                    this.button3.Text = "&Yes";
                    return;

                // YesNo sets neither AcceptButton nor CancelButton here.
                case MsgBoxButtons.YesNo:
                    this.button1.Text = "&No";
                    this.button2.Text = "&Yes";
                    this.button3.Visible = false;
                    return;

                case MsgBoxButtons.RetryCancel:
                    this.button1.Text = "Cancel";
                    this.CancelButton = this.button1;
                    this.button2.Text = "&Retry";
                    this.button3.Visible = false;
                    return;
                // A value matching no case leaves all three buttons visible with their designer
                // texts, and clicking any of them then throws.
                case MsgBoxButtons.AbortRetryIgnore:
                    this.button1.Text = "&Ignore";
                    this.button2.Text = "&Retry";
                    this.button3.Text = "&Abort";
                     return;
            }
        }

        /// <summary>
        /// A null title becomes "Message". The using block disposes of the form once ShowDialog has
        /// returned its result.
        /// </summary>
        public static DialogResult Show(string text)
        {
            using (MsgBox box = new MsgBox(text, null, MsgBoxButtons.OK, MsgBoxIcon.Information))
                return box.ShowDialog();
        }

        public static DialogResult Show(string text, string title)
        {
            using (MsgBox box = new MsgBox(text, title, MsgBoxButtons.OK, MsgBoxIcon.Information))
                return box.ShowDialog();
        }

        public static DialogResult Show(string text, string title, MsgBoxButtons buttons)
        {
            using (MsgBox box = new MsgBox(text, title, buttons, MsgBoxIcon.Information))
                return box.ShowDialog();
        }

        public static DialogResult Show(string text, string title, MsgBoxButtons buttons, MsgBoxIcon icon)
        {
            using (MsgBox box = new MsgBox(text, title, buttons, icon))
                return box.ShowDialog();
        }

        /// <summary>
        /// Passing parent to ShowDialog makes that form the owner of the dialog.
        /// </summary>
        public static DialogResult Show(Form parent, string text, string title, MsgBoxButtons buttons, MsgBoxIcon icon)
        {
            using (MsgBox box = new MsgBox(text, title, buttons, icon))
                return box.ShowDialog(parent);
        }

        /// <summary>
        /// Assigning DontShowAgain makes the check box visible. Its state is read after ShowDialog
        /// returns but before Dispose, because the value comes from the live control.
        /// </summary>
        public static DialogResult Show(Form parent, string text, string title, MsgBoxButtons buttons, MsgBoxIcon icon, out bool dontShowAgain)
        {
            MsgBox box = new MsgBox(text, title, buttons, icon);
            box.DontShowAgain = false;
            DialogResult ret = box.ShowDialog(parent);
            dontShowAgain = box.DontShowAgain;
            box.Dispose();
            return ret;
        }

        /// <summary>
        /// Rightmost button: Cancel for sets that include it, No for YesNo, OK for OK, Ignore for
        /// AbortRetryIgnore.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and the value
            // becomes ShowDialog's return value.
            switch (this.buttons_)
            {
                case MsgBoxButtons.OK:
                    this.DialogResult = DialogResult.OK;
                    return;

                case MsgBoxButtons.OKCancel:
                case MsgBoxButtons.YesNoCancel:
                case MsgBoxButtons.RetryCancel:
                    this.DialogResult = DialogResult.Cancel;
                    return;

                case MsgBoxButtons.YesNo:
                    this.DialogResult = DialogResult.No;
                    return;

                case MsgBoxButtons.AbortRetryIgnore:
                    this.DialogResult = DialogResult.Ignore;
                    return;
            }
            throw new InvalidOperationException("Invalid button value");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // button2 is hidden for OK, so that set has no case here.
            switch (this.buttons_)
            {
                case MsgBoxButtons.OKCancel:
                    this.DialogResult = DialogResult.OK;
                    return;

                case MsgBoxButtons.YesNoCancel:
                    this.DialogResult = DialogResult.No;
                    return;

                case MsgBoxButtons.RetryCancel:
                case MsgBoxButtons.AbortRetryIgnore:
                    this.DialogResult = DialogResult.Retry;
                    return;

                case MsgBoxButtons.YesNo:
                    this.DialogResult = DialogResult.Yes;
                    return;
            }
            throw new InvalidOperationException("Invalid button value");
        }

        /// <summary>
        /// Only YesNoCancel and AbortRetryIgnore show a third button, which means Yes or Abort.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // These are the only two sets for which the constructor leaves button3 visible.
            if (this.buttons_ != MsgBoxButtons.YesNoCancel && this.buttons_ != MsgBoxButtons.AbortRetryIgnore)
            {
                throw new InvalidOperationException("Invalid button value");
            }
            this.DialogResult = this.buttons_ == MsgBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.Abort;
        }

        private void MsgBox_Load(object sender, EventArgs e)
        {
            // Plays the sound chosen for the icon when the dialog first loads; None has none.
            if (this.soundToPlay_ != null)
                this.soundToPlay_.Play();
        }



        private void rtbInfo_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start( e.LinkText); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that the constructor's sizing builds on: text at (82, 36), 75 by 23
        /// buttons on row 151, and the check box hidden. ControlBox is false, so StyledForm neither
        /// draws its close icon nor reacts to clicks on it, and the constructor replaces the title
        /// "MessageBox".
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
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
            this.button3.TextAlpha = 255;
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
            this.button2.TextAlpha = 255;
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
            this.button1.TextAlpha = 255;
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
            this.chkDontShowAgain.Text = "Don't Show Again";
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
    }
}
