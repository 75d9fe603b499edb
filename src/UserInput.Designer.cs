namespace NORVOLIO.GUIComponents
{
   partial class UserInput
   {
      private System.ComponentModel.IContainer components = null;
      private Button btnOK;
      private Button btnCancel;
      private System.Windows.Forms.Label lblInfo;
      private System.Windows.Forms.NumericUpDown nud1;
      private System.Windows.Forms.NumericUpDown nud2;
      private System.Windows.Forms.Label lblEntry1;
      private System.Windows.Forms.Label lblEntry2;


      protected override void Dispose( bool disposing )
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }


      private void InitializeComponent()
      {
         this.lblEntry2 = new System.Windows.Forms.Label();
         this.lblEntry1 = new System.Windows.Forms.Label();
         this.nud2 = new System.Windows.Forms.NumericUpDown();
         this.nud1 = new System.Windows.Forms.NumericUpDown();
         this.lblInfo = new System.Windows.Forms.Label();
         this.btnCancel = new Button();
         this.btnOK = new Button();
         ((System.ComponentModel.ISupportInitialize)(this.nud2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.nud1)).BeginInit();
         this.SuspendLayout();
         // 
         // lblEntry2
         // 
         this.lblEntry2.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
         this.lblEntry2.ForeColor = System.Drawing.Color.White;
         this.lblEntry2.Location = new System.Drawing.Point( 12, 116 );
         this.lblEntry2.Name = "lblEntry2";
         this.lblEntry2.Size = new System.Drawing.Size( 281, 20 );
         this.lblEntry2.TabIndex = 6;
         this.lblEntry2.Text = "label3";
         this.lblEntry2.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // lblEntry1
         // 
         this.lblEntry1.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
         this.lblEntry1.ForeColor = System.Drawing.Color.White;
         this.lblEntry1.Location = new System.Drawing.Point( 12, 88 );
         this.lblEntry1.Name = "lblEntry1";
         this.lblEntry1.Size = new System.Drawing.Size( 278, 20 );
         this.lblEntry1.TabIndex = 5;
         this.lblEntry1.Text = "label2";
         this.lblEntry1.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // nud2
         // 
         this.nud2.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
         this.nud2.Location = new System.Drawing.Point( 296, 114 );
         this.nud2.Name = "nud2";
         this.nud2.Size = new System.Drawing.Size( 47, 22 );
         this.nud2.TabIndex = 4;
         // 
         // nud1
         // 
         this.nud1.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
         this.nud1.Location = new System.Drawing.Point( 296, 86 );
         this.nud1.Name = "nud1";
         this.nud1.Size = new System.Drawing.Size( 47, 22 );
         this.nud1.TabIndex = 3;
         // 
         // lblInfo
         // 
         this.lblInfo.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
         this.lblInfo.ForeColor = System.Drawing.Color.White;
         this.lblInfo.Location = new System.Drawing.Point( 12, 35 );
         this.lblInfo.Name = "lblInfo";
         this.lblInfo.Size = new System.Drawing.Size( 402, 48 );
         this.lblInfo.TabIndex = 2;
         this.lblInfo.Text = "label1";
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnCancel.Location = new System.Drawing.Point( 258, 159 );
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
         this.btnCancel.TabIndex = 1;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
         // 
         // btnOK
         // 
         this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOK.Location = new System.Drawing.Point( 339, 159 );
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size( 75, 23 );
         this.btnOK.TabIndex = 0;
         this.btnOK.Text = "OK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
         // 
         // UserInput
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 426, 194 );
         this.Controls.Add( this.lblEntry2 );
         this.Controls.Add( this.lblEntry1 );
         this.Controls.Add( this.nud2 );
         this.Controls.Add( this.nud1 );
         this.Controls.Add( this.lblInfo );
         this.Controls.Add( this.btnCancel );
         this.Controls.Add( this.btnOK );
         this.Name = "UserInput";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "UserInput";
         ((System.ComponentModel.ISupportInitialize)(this.nud2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.nud1)).EndInit();
         this.ResumeLayout( false );
      }
   }
}
