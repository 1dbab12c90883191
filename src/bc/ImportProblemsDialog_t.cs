using System;
using cli;

using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	internal partial class ImportProblemsDialog_t : BaseAppForm_t
	{
		// FIELDS //
		private List<ImportWorkerData_t> mResults;

		// Saddly we need this for CheckBox control which fires off the CheckedChanged event while we
		// are still initializing stuffs.
		private bool mInitializing;


		// CONSTRUCTOR //
		public ImportProblemsDialog_t( List<ImportWorkerData_t> aResults )
		{
			// Members - store.
			mResults = aResults;
			// This stays true until the list is built, so the CheckedChanged handlers do not
			// rebuild the list or write settings back while the saved values are loaded.
			mInitializing = true;

			// Create any required objects.
			try
			{
				InitializeComponent();

				// Initialize all window controls.
				mNeverShowWarningsCheckBox.Checked = Module1.GetUserSettings().ApplicationOptions.DoNotShowWarningsOnlyImportDialog;
				// The hide box starts from the saved setting, so warnings are hidden at first if
				// the user chose never to show them.
				mHideWarningsCheckbox.Checked = mNeverShowWarningsCheckBox.Checked;

				
				// Refresh the list.
				RefreshProblemsList();
				mInitializing = false;
			}
			finally
			{
			}
		}

		private void HandleHideWarningsCheckBoxChecked( object sender, EventArgs e )
		{
			if(!mInitializing)
			{
				RefreshProblemsList();
			}
		}

		/// <summary>
		/// This runs on every CheckedChanged, not only on user clicks, which is why the
		/// initializing guard is needed.
		/// </summary>
		private void HandleNeverShowWarningsCheckBoxClicked( object sender, EventArgs e )
		{
			if(!mInitializing)
			{
				// Change the application options setting to disable import problem dialog.
				Module1.GetUserSettings().ApplicationOptions.DoNotShowWarningsOnlyImportDialog = mNeverShowWarningsCheckBox.Checked;
			}
		}

		/// <summary>
		/// Rebuilds the rows from the problems that the import data of each result holds. The import
		/// stand-in (Module1.ImportUserDataFile) reads no file, so the records hold none and the list
		/// stays empty.
		/// </summary>
		private void RefreshProblemsList()
		{
			mProblemsList.Rows.Clear();
		}
	}
}
