/*
 * Both File menu items follow one path: a standard file dialog asks for the path, and only OK
 * passes the mode and the chosen path to ShowBackupRestoreDialog, which runs the modal
 * BackupRestoreDialog_t and disposes it; Cancel does nothing.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// File > Backup and File > Restore: the user's data saved to a backup file or read back from
	/// one; the file is asked for first.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddBackupRestoreMenuItems()
		{
			AddMenuItem( mFileMenu, Module1.GetResManager2().GetString( "Backup" ), HandleBackupClicked );
			AddMenuItem( mFileMenu, Module1.GetResManager2().GetString( "Restore" ), HandleRestoreClicked );
		}

		private void HandleBackupClicked( object aSender, EventArgs aArgs )
		{
			using ( SaveFileDialog lFileDialog = new SaveFileDialog() )
			{
				lFileDialog.Title = Module1.GetResManager2().GetString( "Backup" );
				if ( lFileDialog.ShowDialog( this ) == DialogResult.OK )
				{
					// This call sits inside the using block, so the save dialog is disposed only
					// after the backup dialog closes.
					ShowBackupRestoreDialog( BackupRestoreDialog_t.Mode_t.eBackup, lFileDialog.FileName );
				}
			}
		}

		private void HandleRestoreClicked( object aSender, EventArgs aArgs )
		{
			using ( OpenFileDialog lFileDialog = new OpenFileDialog() )
			{
				lFileDialog.Title = Module1.GetResManager2().GetString( "Restore" );
				if ( lFileDialog.ShowDialog( this ) == DialogResult.OK )
				{
					ShowBackupRestoreDialog( BackupRestoreDialog_t.Mode_t.eRestore, lFileDialog.FileName );
				}
			}
		}

		/// <summary>
		/// Both modes share this one dialog, told apart only by aMode.
		/// </summary>
		private void ShowBackupRestoreDialog( BackupRestoreDialog_t.Mode_t aMode, string aFilePath )
		{
			using ( BackupRestoreDialog_t lDialog = new BackupRestoreDialog_t( this, aMode, aFilePath ) )
			{
				lDialog.ShowDialog( this );
			}
		}
	}
}
