/*
 * Shows a progress window that callers drive by setting the title, item text and bar position, and
 * by showing or hiding the bar and enabling or disabling the cancel button. Completion is the
 * shared state: SetComplete, also reached through SetError, relabels the button to OK, and closing
 * turns that state into the dialog result.
 */
using System;

namespace bc
{
	internal partial class ProgressDialog_t : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by SetComplete and read on load and on close; nothing here clears it again.
		/// </summary>
		private bool mIsComplete;

		private System.Windows.Forms.Label mLabelLine;
		private Native.ErrorProgressBar_t mProgressBar;
		private System.Windows.Forms.Button mAbortButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ProgressDialog_t()
		{
			mIsComplete = false;

			InitializeComponent();
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		public void SetError(string aText)
		{
			SetItemText(aText);
			SetComplete();
			// Because SetError marks the dialog complete, closing after an error still gives OK
			// rather than Cancel.
			mProgressBar.ErrorState = true;
		}

		public void SetItemText(string aText)
		{
			mLabelLine.Text = aText;
		}
		
		public void SetProgress(int aPosition)
		{
			mProgressBar.Value = aPosition;
		}

		public void SetTitle(string aText)
		{
			Text = aText;
		}

		public void ShowProgress()
		{
			mProgressBar.Visible = true;
		}

		public void HideProgress()
		{
			mProgressBar.Visible = false;
		}

		public void DisableCancel()
		{
			mAbortButton.Enabled = false;
		}
		
		public void EnableCancel()
		{
			mAbortButton.Enabled = true;
		}

		public void SetComplete()
		{
			mIsComplete = true;

			// Help the user out by changing the cancel button
			// to OK now that things are done.
			mAbortButton.Focus();
			// The caption is looked up under the resource key "OK", matching the "Cancel" key used
			// at load.
			mAbortButton.Text = Module1.GetResManager2().GetString("OK");
		}
		
		public void Abort()
		{
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog_t));
			this.mLabelLine = new System.Windows.Forms.Label();
			this.mProgressBar = new Native.ErrorProgressBar_t();
			this.mAbortButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mLabelLine
			// 
			resources.ApplyResources(this.mLabelLine, "mLabelLine");
			this.mLabelLine.Name = "mLabelLine";
			// 
			// mProgressBar
			// 
			resources.ApplyResources(this.mProgressBar, "mProgressBar");
			this.mProgressBar.Name = "mProgressBar";
			// 
			// mAbortButton
			// 
			resources.ApplyResources(this.mAbortButton, "mAbortButton");
			this.mAbortButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mAbortButton.Name = "mAbortButton";
			this.mAbortButton.UseVisualStyleBackColor = true;
			// 
			// ProgressDialog_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ControlBox = false;
			this.Controls.Add(this.mAbortButton);
			this.Controls.Add(this.mProgressBar);
			this.Controls.Add(this.mLabelLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDialog_t";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HandleFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Until SetComplete the button cancels; its caption says so when the dialog shows.
		/// </summary>
		private void HandleFormLoad(object sender, EventArgs e)
		{
			// If SetComplete ran before the form loaded, this keeps its OK caption instead of
			// overwriting it.
			if (!mIsComplete)
			{
				mAbortButton.Text = Module1.GetResManager2().GetString("Cancel");
			}
		}

		private void HandleFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The result depends only on completion, not on how the form was closed; for example,
			// Abort before SetComplete gives Cancel.
			if (!mIsComplete)
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			else
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}
	}
}
