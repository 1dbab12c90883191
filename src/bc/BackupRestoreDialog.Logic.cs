/*
 * Runs a backup, restore or previous-version restore on a BackgroundWorker and reports the result
 * in the dialog. The constructor chooses, from the mode, which DoWork and RunWorkerCompleted
 * handlers are attached. Each completion handler detaches its own handlers, swaps the progress bar
 * for the OK button, and then either shows a cancel or error message or closes the dialog. It
 * always finishes by raising PostProcess with the success flag. Dispose releases the worker and
 * the components container before the base form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	partial class BackupRestoreDialog_t
	{
		#region Private Fields

		
		/// <summary>
		/// Read only in the constructor's switch, which uses it to pick the title and the worker
		/// handlers.
		/// </summary>
		private Mode_t mMode;
		
		private PictureBox mLogo;
		private Label mStatus;
		private ProgressBar mProgressBar;
		private IContainer components;
		private Button mOKButton;
		private Button mCancelButton;
		/// <summary>
		/// Handed to RunWorkerAsync when the dialog is shown, so the worker receives it as
		/// DoWorkEventArgs.Argument.
		/// </summary>
		private string mFilePath;
		BackgroundWorker mWorker;

		#endregion Private Fields

		#region Protected Methods

		#region Public Delegates
		/// <summary>
		/// aSucceeded is true only when the worker was neither cancelled nor ended with an error.
		/// </summary>
		public delegate void PostProcessHandler(bool aSucceeded);
		#endregion Public Delegates

		#region Public Enums
		public enum Mode_t
		{
			eBackup,
			eRestore,
			eRestorePreviousVersion
		}
		#endregion Public Enums

		/// <summary>
		/// The delegate is copied to a local first, so an unsubscribe between the null check and
		/// the call cannot lead to invoking null.
		/// </summary>
		protected void OnPostProcess(bool value)
		{
			PostProcessHandler handler;
			handler = PostProcess;

			if (handler != null)
			{
				handler(value);
			}
		}

		protected void OnPreProcess(object value0, EventArgs value1)
		{
			EventHandler handler;
			handler = PreProcess;

			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		#endregion Protected Methods

		/// <summary>
		/// The job of aMode runs on a background worker once the dialog is shown; aFilePath is the
		/// backup file written or read (unused by eRestorePreviousVersion).
		/// </summary>
		public BackupRestoreDialog_t(Form aOwner, Mode_t aMode, string aFilePath)
			: base(aOwner)
		{
			// Set only after every step succeeds; if any step throws, the finally block disposes
			// the half-built form.
			bool lCompleted = false;
			try
			{
				mMode = aMode;
				mFilePath = aFilePath;
				components = new Container();
				InitializeComponent();

				mWorker = new BackgroundWorker();
				mWorker.WorkerReportsProgress = true;
				mWorker.WorkerSupportsCancellation = true;
				mWorker.ProgressChanged += HandleWorkerProgressChanged;
				// The default branch catches eRestorePreviousVersion as well as any other Mode_t
				// value.
				switch (mMode)
				{
					case Mode_t.eBackup:
						Text = Module1.GetResManager2().GetString("Backup");
						mWorker.DoWork += StartBackup;
						mWorker.RunWorkerCompleted += HandleBackupCompleted;
						break;
					case Mode_t.eRestore:
						Text = Module1.GetResManager2().GetString("Restore");
						mWorker.DoWork += StartRestore;
						mWorker.RunWorkerCompleted += HandleRestoreCompleted;
						break;
					default:
						Text = Module1.GetResManager2().GetString("Restore");
						mWorker.DoWork += StartRestorePreviousVersion;
						mWorker.RunWorkerCompleted += HandleRestorePreviousVersionCompleted;
						break;
				}
				mLogo.Image = System.Drawing.SystemIcons.Information.ToBitmap();
				mStatus.Text = Module1.GetResManager2().GetString("Please wait...");
				// Stays hidden until a completion handler shows it in place of the progress bar.
				mOKButton.Visible = false;
				lCompleted = true;
			}
			finally
			{
				if (!lCompleted)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The backup counterpart of HandleRestoreCompleted.
		/// </summary>
		private void HandleBackupCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Detaching the handlers leaves no subscriptions on the worker once the job has ended.
			mWorker.DoWork -= StartBackup;
			mWorker.ProgressChanged -= HandleWorkerProgressChanged;
			mWorker.RunWorkerCompleted -= HandleBackupCompleted;

			mProgressBar.Visible = false;
			mOKButton.Visible = true;
			mCancelButton.Visible = false;

			// A cancelled run counts as a failure even though it has no Error.
			bool bSuccess = !e.Cancelled && e.Error == null;

			if (e.Cancelled)
			{
				mLogo.Image = System.Drawing.SystemIcons.Error.ToBitmap();
				mStatus.Text = Module1.GetResManager2().GetString("Backup has been cancelled");
			}
			else if (e.Error != null)
			{
				mLogo.Image = System.Drawing.SystemIcons.Error.ToBitmap();
				mStatus.Text = Module1.GetResManager2().GetString("Backup Unsuccessful") + "\n" + e.Error.Message;
			}
			else
			{
				// On success the dialog closes without showing a message. PostProcess still fires
				// afterwards.
				Close();
			}

			OnPostProcess(bSuccess);
		}

		/// <summary>
		/// The worker is disposed and set to null, but components is only disposed.
		/// </summary>
		private void InternalDestroy()
		{
			if (mWorker != null)
			{
				mWorker.Dispose();
				mWorker = null;
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// The try/finally ensures base.Dispose still runs if InternalDestroy throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDestroy();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}
	}
}
