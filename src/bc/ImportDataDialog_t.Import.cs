using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The import itself, on the dialog's worker: each file is read into the target; when the
	/// worker is done, the files that could not be imported are named and the dialog closes.
	/// </summary>
	internal partial class ImportDataDialog_t
	{
		private readonly List<string> mFailedFiles = new List<string>();

		private void HandleImportFileStart( object aSender, DoWorkEventArgs aArgs )
		{
			BackgroundWorker lWorker = (BackgroundWorker)aSender;
			foreach ( string lFile in (string[])aArgs.Argument )
			{
				if ( lWorker.CancellationPending )
				{
					aArgs.Cancel = true;
					return;
				}
				if ( !Module1.ImportUserDataFile( lFile, mTarget ) )
				{
					mFailedFiles.Add( lFile );
				}
			}
		}

		private void HandleImportFileComplete( object aSender, RunWorkerCompletedEventArgs aArgs )
		{
			// A list or folder made by the import becomes the one to select.
			if ( mCreatedLists.Count > 0 )
			{
				mDisplayGroupToSelect = mCreatedLists[mCreatedLists.Count - 1];
			}
			else if ( mCreatedFolders.Count > 0 )
			{
				mDisplayGroupToSelect = mCreatedFolders[mCreatedFolders.Count - 1];
			}
			if ( aArgs.Error != null || mFailedFiles.Count > 0 )
			{
				string lMessage = Module1.GetResManager2().GetString( "The following files could not be imported:" );
				foreach ( string lFile in mFailedFiles )
				{
					lMessage += Environment.NewLine + System.IO.Path.GetFileName( lFile );
				}
				MessageBox.Show( this, lMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			Close();
		}
	}
}
