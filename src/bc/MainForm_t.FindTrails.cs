/*
 * Each click opens a new trail search dialog, modeless and owned by the main window; no reference
 * to it is kept here.
 */
using System;

namespace bc
{
	/// <summary>
	/// View > Find Named Trails.
	/// </summary>
	internal partial class MainForm_t
	{
		partial void AddFindTrailsMenuItem()
		{
			AddMenuItem( mViewMenu, Managed.StringTable.GetString( "Find Named Trails" ), HandleFindTrailsClicked );
		}

		private void HandleFindTrailsClicked( object aSender, EventArgs aArgs )
		{
			FindTrailsDialog_t lDialog = new FindTrailsDialog_t( this );
			lDialog.Show( this );
		}
	}
}
