/*
 * Turns software update outcomes into UI over the main form: an available or downloaded update
 * opens a modal update dialog of the matching type, while "no update" and errors show an owned
 * message box.
 */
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
			// True picks the downloading dialog and false the available one, so the dialog tells
			// whether a download has already started.
			ShowSoftwareUpdateDialog( aIsAutoDownloading
				? SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateDownloading
				: SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareUpdateAvailable );
		}

		public void HandleSoftwareUpdateDownloaded()
		{
			ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t.eSoftwareDownloadAvailable );
		}

		public void HandleNoSoftwareUpdateAvailable()
		{
			MessageBox.Show( this, Module1.GetResManager2().GetString( "No software update is available: this is the latest version." ), Module1.GetResManager2().GetString( "Software Update" ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
		}

		public void HandleSoftwareUpdateError()
		{
			MessageBox.Show( this, Module1.GetResManager2().GetString( "The software update could not be checked or downloaded." ), Module1.GetResManager2().GetString( "Software Update" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
		}

		private unsafe void ShowSoftwareUpdateDialog( SoftwareUpdateDialog_t.SoftwareUpdateDialogType_t aType )
		{
			// Each report builds a new dialog on what mSoftwareUpdateManager.Get() returns, and
			// the using block disposes it once the modal loop returns, so no dialog outlives its
			// report.
			using ( SoftwareUpdateDialog_t lDialog = new SoftwareUpdateDialog_t( mSoftwareUpdateManager.Get(), aType ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
