namespace Native
{
	using System.Drawing;
	using System.Windows.Forms;

	internal partial class InputBox_t
	{
		/// <summary>
		///		Lays out the prompt above the input box, with OK and Cancel below them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mPrompt = new Label();
			this.mResult = new TextBox();
			this.mOK = new Button();
			this.mCancel = new Button();
			this.SuspendLayout();
			//
			// mPrompt
			//
			this.mPrompt.AutoSize = false;
			this.mPrompt.Location = new Point(12, 9);
			this.mPrompt.Name = "mPrompt";
			this.mPrompt.Size = new Size(360, 40);
			this.mPrompt.TabIndex = 0;
			//
			// mResult
			//
			this.mResult.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mResult.Location = new Point(12, 52);
			this.mResult.Name = "mResult";
			this.mResult.Size = new Size(360, 20);
			this.mResult.TabIndex = 1;
			//
			// mOK
			//
			this.mOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mOK.DialogResult = DialogResult.OK;
			this.mOK.Location = new Point(216, 84);
			this.mOK.Name = "mOK";
			this.mOK.Size = new Size(75, 23);
			this.mOK.TabIndex = 2;
			this.mOK.Text = "OK";
			//
			// mCancel
			//
			this.mCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.mCancel.DialogResult = DialogResult.Cancel;
			this.mCancel.Location = new Point(297, 84);
			this.mCancel.Name = "mCancel";
			this.mCancel.Size = new Size(75, 23);
			this.mCancel.TabIndex = 3;
			this.mCancel.Text = "Cancel";
			//
			// InputBox_t
			//
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new Size(384, 119);
			this.Controls.Add(this.mPrompt);
			this.Controls.Add(this.mResult);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox_t";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
