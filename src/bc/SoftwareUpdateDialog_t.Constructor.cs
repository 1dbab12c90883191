using System;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
	/// <summary>
	/// The constructor and release of the software update dialog: the kind of dialog decides the
	/// question asked and the buttons offered; the update manager downloads or installs what the
	/// user accepts.
	/// </summary>
	internal partial class SoftwareUpdateDialog_t
	{
		public unsafe SoftwareUpdateDialog_t(upd.SoftwareUpdateManager_t* aSoftwareUpdateManager, SoftwareUpdateDialogType_t aType)
		{
			mSoftwareUpdateManager = aSoftwareUpdateManager;
			mSoftwareUpdateDialogType = aType;
			mObserver = new UpdateObserverHandle();

			InitializeComponent();

			Text = Module1.GetResManager2().GetString("Software Update");
			mIcon.Image = SystemIcons.Information.ToBitmap();

			switch (aType)
			{
				case SoftwareUpdateDialogType_t.eSoftwareUpdateAvailable:
					mLabel.Text = Module1.GetResManager2().GetString("A new version of the software is available. Do you want to download it?");
					mOkButton.Text = Module1.GetResManager2().GetString("Download");
					mCancelButton.Text = Module1.GetResManager2().GetString("Later");
					break;

				case SoftwareUpdateDialogType_t.eSoftwareUpdateDownloading:
					mLabel.Text = Module1.GetResManager2().GetString("A new version of the software is being downloaded.");
					mOkButton.Text = Module1.GetResManager2().GetString("OK");
					mCancelButton.Visible = false;
					break;

				case SoftwareUpdateDialogType_t.eSoftwareDownloadAvailable:
					mLabel.Text = Module1.GetResManager2().GetString("A new version of the software has been downloaded. Do you want to install it now?");
					mOkButton.Text = Module1.GetResManager2().GetString("Install");
					mCancelButton.Text = Module1.GetResManager2().GetString("Later");
					break;

				case SoftwareUpdateDialogType_t.eSoftwareDownloadAvailableForceUpdate:
					mLabel.Text = Module1.GetResManager2().GetString("A new version of the software has been downloaded and must be installed.");
					mOkButton.Text = Module1.GetResManager2().GetString("Install");
					mCancelButton.Visible = false;
					break;
			}
		}

		/// <summary>
		/// The dialog's own components; the observer is disposed by Dispose after the form.
		/// </summary>
		private void ReleaseResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
