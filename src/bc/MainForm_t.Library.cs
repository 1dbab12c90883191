using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The library: the tree of folders and lists above the data list of the selected one. The main
	/// window is their import controller: files dropped on them are imported through
	/// ImportFiles.
	/// </summary>
	internal partial class MainForm_t : ImportControllerIntf_t
	{
		private FolderList_t mFolderList;
		private FolderDataList_t mFolderDataList;

		// Imports the files into the target through the import dialog (MainForm_t.Import.cs).
		partial void RunImport( string[] aFiles, DisplayGroup_t aTarget );

		public void ImportFiles( string[] aFiles, DisplayGroup_t aTarget )
		{
			RunImport( aFiles, aTarget );
		}

		partial void InitializeLibrary()
		{
			mFolderList = new FolderList_t();
			mFolderDataList = new FolderDataList_t();
			mFolderList.Name = "mFolderList";
			mFolderList.Dock = DockStyle.Fill;
			mFolderDataList.Name = "mFolderDataList";
			mFolderDataList.Dock = DockStyle.Fill;
			mLibrarySplit.Panel1.Controls.Add( mFolderList );
			mLibrarySplit.Panel2.Controls.Add( mFolderDataList );

			mFolderList.Initialize( this );
			mFolderDataList.Initialize( this, mStatusLabel );
		}
	}
}
