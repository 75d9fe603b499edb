using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
	/// <summary>
	/// Panel holding a single-column table with one row per notification.
	/// </summary>
	public class NotificationPanel : Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Color tint_ = Color.Black;

		private TableLayoutPanel tableLayout = new TableLayoutPanel();
		
		public NotificationPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			DoubleBuffered = true;

			// Anchored left, right and top so the table follows the panel's width. Its starting
			// size is the panel's size at construction, and its one column takes its whole width.
			tableLayout.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			tableLayout.Location = new Point(0, 0);
			tableLayout.Size = Size;
			tableLayout.ColumnCount = 1;
			tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			Controls.Add(tableLayout);

			// Every panel starts with these two entries.
			AddNotificationItem(new NotificationItem("Light level may be too low"));
			AddNotificationItem(new NotificationItem("Test Environment Information"));
		}

		#region Properties

		public Color Tint 
		{
			get
			{
				return tint_;
			}
			set
			{
				tint_ = value;
				Invalidate();
			}
		}	

		#endregion
		private void Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color backColour = ColourScheme.BackColour4;
			Color foreColour = ColourScheme.ForeColour;

			RectangleF rect = new Rectangle(0, 0, ClientRectangle.Width , ClientRectangle.Height );

			using (Brush b = new SolidBrush(BackColor))
			{
				Utilities.Rect(g, rect, null, null);
			}

		}

		public class NotificationItem
		{
			public string Title;

			public NotificationItem(string title)
			{
				Title = title;
			}
		}

		/// <summary>
		/// Appends the item as the next table row. The table places it, and the left and right
		/// anchors stretch it across the column.
		/// </summary>
		private void AddNotificationItem(NotificationItem item)
		{
			var panel = new NotificationItemPanel();
			panel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			panel.Location = new Point(0, 0);
			panel.Size = new Size(100, 50);
			panel.Title = item.Title;
			tableLayout.Controls.Add(panel);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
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
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
			this.ResumeLayout(false);

		}
		#endregion


	}
}
