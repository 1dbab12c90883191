using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The library: the tree of folders and lists above the data list of the selected one. The main
	/// window is their import controller (MainForm_t.Import.cs).
	/// </summary>
	internal partial class MainForm_t
	{
		private FolderList_t mFolderList;
		private FolderDataList_t mFolderDataList;
		private DataSearchControl_t mDataSearch;
		private DataTypeFilterControl_t mDataTypeFilter;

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
			// The data list's header controls: the type filter and the search box above it.
			mDataTypeFilter = new DataTypeFilterControl_t();
			mDataTypeFilter.Dock = DockStyle.Top;
			mLibrarySplit.Panel2.Controls.Add( mDataTypeFilter );
			mDataSearch = new DataSearchControl_t();
			mDataSearch.Dock = DockStyle.Top;
			mLibrarySplit.Panel2.Controls.Add( mDataSearch );

			// The import part (MainForm_t.Import.cs) makes the main window the import controller.
			ImportControllerIntf_t lImportController = this as ImportControllerIntf_t;
			// The library opens on its 'all data' list (the folder list can't select its header row).
			if ( Module1.GetSelection().SelectedDisplayGroup() == null )
				Module1.GetSelection().SelectDisplayGroup( Module1.GetFolderDatabase().AllData.Id );
			mFolderList.Initialize( lImportController );
			mFolderDataList.Initialize( lImportController, mStatusLabel );
			mDataTypeFilter.Initialize( mFolderDataList.DataCache );
			mDataSearch.Initialize( mFolderDataList.DataCache, mFolderDataList );
		}
	}
}
