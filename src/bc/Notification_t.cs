/*
 * Builds a clickable, info-coloured panel row with an icon and a one-line message. Its context
 * menu opens on a right click and also on a left click anywhere on the row. Subclasses set Message
 * and Icon, add items to the context menu, and call raise_Closing to tell listeners the row is
 * done. Layout is suspended while the children are configured and resumed once at the end.
 */
#region Using

using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#endregion

namespace bc
{
	internal class Notification_t : TableLayoutPanel
	{
		public Notification_t()
		{
			mIcon = new PictureBox();
			mMessageLabel = new Label();
			mContextMenuStrip = new ContextMenuStrip();

			// If any step of the setup fails, the finally disposes the base panel, so the partly
			// built children are released with it.
			bool lSucceeded = false;
			try
			{
				((System.ComponentModel.ISupportInitialize)(this.mIcon)).BeginInit();
				this.mContextMenuStrip.SuspendLayout();
				this.SuspendLayout();

				this.mMessageLabel.AutoSize = true;
				this.mMessageLabel.ImeMode = ImeMode.NoControl;
				this.mMessageLabel.Location = new System.Drawing.Point(24, 3);
				this.mMessageLabel.Margin = new Padding(3, 6, 3, 6);
				this.mMessageLabel.Name = "mMessageLabel";
				this.mMessageLabel.Size = new System.Drawing.Size(29, 13);
				this.mMessageLabel.TabIndex = 3;
				this.mMessageLabel.Text = string.Empty;
				this.mMessageLabel.Click += HandleClick;

				this.mIcon.Image = SystemIcons.Information.ToBitmap();
				this.mIcon.ImeMode = ImeMode.NoControl;
				this.mIcon.Location = new System.Drawing.Point(3, 3);
				this.mIcon.Name = "mIcon";
				this.mIcon.Size = new System.Drawing.Size(18, 18);
				this.mIcon.SizeMode = PictureBoxSizeMode.Zoom;
				this.mIcon.TabIndex = 2;
				this.mIcon.TabStop = false;
				this.mIcon.Click += HandleClick;

				this.mContextMenuStrip.Name = "mContextMenuStrip";
				this.mContextMenuStrip.Size = new System.Drawing.Size(100, 26);

				// Anchored to both sides and auto-sized, the row stretches with its parent's width
				// and grows with the message. MinimumSize keeps at least 24 pixels of height: the
				// 18-pixel icon at offset 3 plus a 3-pixel margin.
				this.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
				this.AutoSize = true;
				this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				this.BackColor = SystemColors.Info;
				this.ColumnCount = 3;
				this.ColumnStyles.Add(new ColumnStyle());
				// The icon column sizes to its content, and the message column takes all the
				// remaining width at 100 percent.
				this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
				this.ContextMenuStrip = this.mContextMenuStrip;
				this.Controls.Add(this.mMessageLabel, 1, 0);
				this.Controls.Add(this.mIcon, 0, 0);
				this.Location = new System.Drawing.Point(0, 0);
				this.Margin = new Padding(0);
				this.MinimumSize = new System.Drawing.Size(0, 24);
				this.Name = "Notification_t";
				this.RowCount = 1;
				this.RowStyles.Add(new RowStyle());
				this.Size = new System.Drawing.Size(232, 24);
				this.TabIndex = 1;
				this.Click += HandleClick;

				this.mContextMenuStrip.ResumeLayout(false);
				(this.mIcon as System.ComponentModel.ISupportInitialize).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();
				lSucceeded = true;
			}
			finally
			{
				if (!lSucceeded) base.Dispose(true);
			}
		}

		public Image Icon
		{
			get { return mIcon.Image; }
			set { mIcon.Image = value; }
		}

		public string Message
		{
			get { return mMessageLabel.Text; }
			set { mMessageLabel.Text = value; }
		}

		public event EventHandler Closing;

		protected void raise_Closing(object aSender, EventArgs aArgs)
		{
			// Copying the delegate first means a listener that unsubscribes between the null check
			// and the call cannot cause a call through null.
			var lHandler = Closing;
			if (lHandler != null)
				lHandler(aSender, aArgs);
		}

		protected override Cursor DefaultCursor
		{
			get { return Cursors.Hand; }
		}

		private void HandleClick(object sender, EventArgs e)
		{
			// The sender is the row, the icon or the label. The screen mouse position is converted
			// to that control's client coordinates so the menu opens under the pointer.
			var lControl = (Control)sender;
			var lPoint = lControl.PointToClient(Control.MousePosition);
			mContextMenuStrip.Show(lControl, lPoint);
		}
		
		#region Managed

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					nativeDispose();
				}
				finally
				{
					base.Dispose(true);
				} // try-finally
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void nativeDispose()
		{
		}

		private PictureBox mIcon;
		private Label mMessageLabel;
		private ContextMenuStrip mContextMenuStrip;

		#endregion
	}
}
