using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	partial class BackupRestoreDialog_t
	{
		#region Private Fields

		
		private Mode_t mMode;
		
		private PictureBox mLogo;
		private Label mStatus;
		private ProgressBar mProgressBar;
		private IContainer components;
		private Button mOKButton;
		private Button mCancelButton;
		private string mFilePath;
		BackgroundWorker mWorker;

		#endregion Private Fields

		#region Protected Methods

		#region Public Delegates
		/// <summary>
		/// aSucceeded is true only when the job was neither cancelled nor ended with an error.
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
		/// Copying the event into a local keeps the null check and the call on the same delegate
		/// even if a handler unsubscribes in between.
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
		/// InternalDestroy runs only on explicit dispose; the finally makes sure base disposal
		/// still happens if it throws.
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
