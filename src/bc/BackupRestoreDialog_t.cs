/*
 * Adds the dialog's events, the close guard, the control layout and the worker callbacks. When the
 * form is shown it raises PreProcess and then starts the worker with the file path. The DoWork
 * handler then passes the worker and its arguments to a new BackupRestore_t. Progress reports
 * switch the bar between a percentage and marquee style and can replace the status text. Closing
 * while the worker is busy requests cancellation and vetoes the close. The completion handler then
 * either shows the outcome or calls Close once the worker has stopped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class BackupRestoreDialog_t : BaseAppForm_t
    {
        #region Public Events

        public event EventHandler PreProcess;
		public event PostProcessHandler PostProcess;
		#endregion Public Events

		#region Protected Methods

		/// <summary>
		/// The close is refused while work is running. CancelAsync is requested only once, because
		/// CancellationPending already being set skips it on later attempts.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if(mWorker.IsBusy)
			{
				if(mWorker.WorkerSupportsCancellation && !mWorker.CancellationPending)
					mWorker.CancelAsync();
				
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// The progress bar starts in marquee style, the OK and Cancel buttons sit in columns 1 and
		/// 2 of the button row, and Shown is wired to start the work.
		/// </summary>
		private void InitializeComponent()
        {
			System.Windows.Forms.TableLayoutPanel theButtonLayout;
			System.Windows.Forms.TableLayoutPanel theMainLayout;
			System.Windows.Forms.TableLayoutPanel theMessageLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRestoreDialog_t));
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mStatus = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mLogo = new System.Windows.Forms.PictureBox();
            theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theMessageLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            theMessageLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.BackColor = System.Drawing.SystemColors.Control;
            theButtonLayout.Controls.Add(this.mCancelButton, 2, 0);
            theButtonLayout.Controls.Add(this.mOKButton, 1, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClick);
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseVisualStyleBackColor = true;
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.BackColor = System.Drawing.SystemColors.Window;
            theMainLayout.Controls.Add(theMessageLayout, 0, 0);
            theMainLayout.Controls.Add(theButtonLayout, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // theMessageLayout
            // 
            resources.ApplyResources(theMessageLayout, "theMessageLayout");
            theMessageLayout.Controls.Add(this.mStatus, 1, 0);
            theMessageLayout.Controls.Add(this.mProgressBar, 1, 1);
            theMessageLayout.Controls.Add(this.mLogo, 0, 0);
            theMessageLayout.MinimumSize = new System.Drawing.Size(382, 38);
            theMessageLayout.Name = "theMessageLayout";
            // 
            // mStatus
            // 
            resources.ApplyResources(this.mStatus, "mStatus");
            this.mStatus.MaximumSize = new System.Drawing.Size(400, 0);
            this.mStatus.MinimumSize = new System.Drawing.Size(100, 0);
            this.mStatus.Name = "mStatus";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.MarqueeAnimationSpeed = 25;
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // mLogo
            // 
            resources.ApplyResources(this.mLogo, "mLogo");
            this.mLogo.Name = "mLogo";
            theMessageLayout.SetRowSpan(this.mLogo, 2);
            this.mLogo.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupRestoreDialog_t";
            this.Shown += new System.EventHandler(this.HandleFormShown);
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theMessageLayout.ResumeLayout(false);
            theMessageLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Work starts on Shown rather than in the constructor, so the dialog is already visible
        /// before the job begins.
        /// </summary>
        private void HandleFormShown(object sender, EventArgs e)
        {
            OnPreProcess(sender, e);
            mWorker.RunWorkerAsync(mFilePath);
        }

        /// <summary>
        /// Runs on the worker thread. The sender is mWorker, and e carries mFilePath as its
        /// Argument.
        /// </summary>
        private void StartBackup(object sender, DoWorkEventArgs e)
        {
            BackupRestore_t br = new BackupRestore_t();
            br.Backup((BackgroundWorker)sender, e);
        }

        private void StartRestore(object sender, DoWorkEventArgs e)
        {
            BackupRestore_t br = new BackupRestore_t();
            br.Restore((BackgroundWorker)sender, e);
        }

        private void StartRestorePreviousVersion(object sender, DoWorkEventArgs e)
        {
            BackupRestore_t br = new BackupRestore_t();
            br.RestorePreviousVersion((BackgroundWorker)sender, e);
        }

        private void HandleRestoreCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mWorker.DoWork -= StartRestore;
            mWorker.ProgressChanged -= HandleWorkerProgressChanged;
            mWorker.RunWorkerCompleted -= HandleRestoreCompleted;

            mProgressBar.Visible = false;
            mStatus.Text = Module1.GetResManager2().GetString("Finalizing... Please wait...");
            // Forces a repaint, so the "Finalizing" text is drawn before the rest of the handler
            // runs.
            this.Refresh();
            mOKButton.Visible = true;
            mCancelButton.Visible = false;

            if (!this.Focused)
            {
                this.Focus();
            }

            // Derived the same way as in HandleBackupCompleted: a cancelled run is a failure.
            bool bSuccess = !e.Cancelled && e.Error == null;

            if (e.Cancelled)
            {
                mLogo.Image = SystemIcons.Error.ToBitmap();
                mStatus.Text = Module1.GetResManager2().GetString("Restore has been cancelled");
            }
            else if (e.Error != null)
            {
                mLogo.Image = SystemIcons.Error.ToBitmap();
                mStatus.Text = Module1.GetResManager2().GetString("Restore Unsuccessful") + "\n" + e.Error.Message;
            }
            else
            {
                Close();
            }

            OnPostProcess(bSuccess);
        }

        /// <summary>
        /// Matches HandleRestoreCompleted except for which DoWork and RunWorkerCompleted handlers
        /// it detaches.
        /// </summary>
        private void HandleRestorePreviousVersionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mWorker.DoWork -= StartRestorePreviousVersion;
            mWorker.ProgressChanged -= HandleWorkerProgressChanged;
            mWorker.RunWorkerCompleted -= HandleRestorePreviousVersionCompleted;

            mProgressBar.Visible = false;
            mStatus.Text = Module1.GetResManager2().GetString("Finalizing... Please wait...");
            this.Refresh();
            mOKButton.Visible = true;
            mCancelButton.Visible = false;

            if (!this.Focused)
            {
                this.Focus();
            }

            bool bSuccess = !e.Cancelled && e.Error == null;

            if (e.Cancelled)
            {
                mLogo.Image = SystemIcons.Error.ToBitmap();
                mStatus.Text = Module1.GetResManager2().GetString("Restore has been cancelled");
            }
            else if (e.Error != null)
            {
                mLogo.Image = SystemIcons.Error.ToBitmap();
                mStatus.Text = Module1.GetResManager2().GetString("Restore Unsuccessful") + "\n" + e.Error.Message;
            }
            else
            {
                Close();
            }

            OnPostProcess(bSuccess);
        }

        /// <summary>
        /// A percentage of -1 means indeterminate and switches the bar to marquee. Any other value,
        /// for example 40, becomes the bar's Value in continuous style, and it must lie within the
        /// bar's Minimum and Maximum.
        /// </summary>
        private void HandleWorkerProgressChanged(object Sender, ProgressChangedEventArgs e)
        {
            // Keeps Enabled equal to WorkerSupportsCancellation, so a button disabled by
            // HandleCancelClick is enabled again on the next progress report.
            if (mCancelButton.Enabled != mWorker.WorkerSupportsCancellation)
                mCancelButton.Enabled = mWorker.WorkerSupportsCancellation;

            if(e.ProgressPercentage != -1)
            {
                mProgressBar.Value = e.ProgressPercentage;
                mProgressBar.Style = ProgressBarStyle.Continuous;
            }
            else
                mProgressBar.Style = ProgressBarStyle.Marquee;

            // UserState must be a string or null. A null or empty value leaves the current status
            // text unchanged.
            string theStatus = (string)e.UserState;
            if (!string.IsNullOrEmpty(theStatus))
                mStatus.Text = theStatus;
        }

        /// <summary>
        /// Setting DialogResult starts closing the form, which OnFormClosing turns into a
        /// cancellation request while the worker is busy.
        /// </summary>
        private void HandleCancelClick(object sender, EventArgs e)
        {
            mCancelButton.Enabled = false;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion Private Methods
    }
}
