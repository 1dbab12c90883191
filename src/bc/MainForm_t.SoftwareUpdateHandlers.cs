using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// What the software update service reports, shown over the main window (the dialog manager
	/// calls these on the main window's thread).
	/// </summary>
	internal partial class MainForm_t
	{
		public void HandleSoftwareUpdateAvailable( bool aIsAutoDownloading )
		{
			ShowSoftwareUpdateDialog( aIsAutoDownloading
				? SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateDownloading
				: SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateAvailable );
		}

		public void HandleSoftwareUpdateDownloaded()
		{
			ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareDownloadAvailable );
		}

		/// <summary>
		/// The automatic check found nothing new: nothing to tell the user.
		/// </summary>
		public void HandleNoSoftwareUpdateAvailable()
		{
		}

		public void HandleSoftwareUpdateError()
		{
			MessageBox.Show( this, Module1.GetResManager2().GetString( "Error" ), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
		}

		private void ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t aType )
		{
			using ( SoftwareUpdateDialog_t lDialog = new SoftwareUpdateDialog_t( aType ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
