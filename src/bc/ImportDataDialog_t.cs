/*
 * A progress dialog that imports a set of files into a target display group on a BackgroundWorker.
 * The worker is wired to HandleImportFileStart and HandleImportFileComplete and is started from
 * OnShown. The lists of created lists and folders start empty, and DisplayGroupToSelect returns
 * whatever group is held in mDisplayGroupToSelect.
 */
using System;
using cli;

using System.ComponentModel;
using System.Windows.Forms;


namespace bc
{
	internal partial class ImportDataDialog_t : Form
	{
		private delegate ListTag_t CreateListHandler ( DisplayGroup_t aParent, string aName );
		private delegate ListFolderTag_t CreateListFolderHandler ( DisplayGroup_t aParent, string aName );

		BackgroundWorker mImportWorker;
		DisplayGroup_t mTarget;
		ProgressBar mProgressBar;
		string[] mFiles;
		DisplayGroup_t mDisplayGroupToSelect;
		System.Collections.Generic.List<ListTag_t> mCreatedLists;
		System.Collections.Generic.List<ListFolderTag_t> mCreatedFolders;

		// Constructor
		public ImportDataDialog_t ( string[] aFiles, DisplayGroup_t aTarget )
		{
			mTarget = aTarget;
			mFiles = aFiles;
			mCreatedLists = new System.Collections.Generic.List<ListTag_t> ();
			mCreatedFolders = new System.Collections.Generic.List<ListFolderTag_t> ();

			try
			{
				InitializeComponent ();

				mImportWorker = new BackgroundWorker ();
				mImportWorker.DoWork += HandleImportFileStart;
				mImportWorker.RunWorkerCompleted += HandleImportFileComplete;
			}
			finally
			{
			}
		}

		public DisplayGroup_t DisplayGroupToSelect()
		{
			return mDisplayGroupToSelect;
		}

		// It must be done like this so that the window is drawn before the
		// import tasks are done.
		protected override void OnShown(EventArgs e)
		{
			string[] files = mFiles;
			// aFiles must not be null. An empty array closes the dialog without starting the
			// worker.
			if( files.Length > 0 )
			{
				mImportWorker.RunWorkerAsync( files );
			}
			else
			{
				Close();
			}
		}
	}
}
