using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Importing files: the main window is the import controller of the library (files dropped
	/// on the library tree and the data list); File > Import asks for the files and imports them
	/// into the selected folder or list; the files named on the command line go the same way.
	/// </summary>
	internal partial class MainForm_t : ImportControllerIntf_t
	{
		public void ImportFiles( string[] aFiles, DisplayGroup_t aTarget )
		{
			using ( ImportDataDialog_t lDialog = new ImportDataDialog_t( aFiles, aTarget ) )
			{
				lDialog.ShowDialog( this );
				// The import may have made a new list: it becomes the selected one.
				DisplayGroup_t lToSelect = lDialog.DisplayGroupToSelect();
				if ( lToSelect != null )
				{
					Module1.GetSelection().SelectDisplayGroup( lToSelect.Id );
				}
			}
		}

		partial void ImportCommandLineFiles()
		{
			if ( mCommandLine.InputFilePaths.Count > 0 )
			{
				ImportFiles( mCommandLine.InputFilePaths.ToArray(), Module1.GetSelection().SelectedDisplayGroup() );
			}
		}

		partial void AddImportMenuItem()
		{
			AddMenuItem( mFileMenu, Module1.GetResManager2().GetString( "Import" ), HandleImportClicked );
		}

		private void HandleImportClicked( object aSender, EventArgs aArgs )
		{
			string[] lFiles;
			using ( OpenFileDialog lDialog = new OpenFileDialog() )
			{
				lDialog.Title = Module1.GetResManager2().GetString( "Import" );
				lDialog.Multiselect = true;
				lDialog.Filter = Module1.GetResManager2().GetString( "All Files" ) + " (*.*)|*.*";
				if ( lDialog.ShowDialog( this ) != DialogResult.OK )
				{
					return;
				}
				lFiles = lDialog.FileNames;
			}
			ImportFiles( lFiles, Module1.GetSelection().SelectedDisplayGroup() );
		}
	}
}
