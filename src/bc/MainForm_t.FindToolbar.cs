using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The find toolbar: searches of the map products and the user's data. Go, or Enter in the
	/// text box, searches the box's text through the find controller, whose results view shows at
	/// the left of the map; the toolbar shows while the find manager's ToolbarVisible is on.
	/// </summary>
	internal partial class MainForm_t
	{
		private FindToolbar_t mFindToolbar;

		partial void InitializeFindToolbar()
		{
			mFindToolbar = new FindToolbar_t();
			mFindToolbar.Name = "mFindToolbar";
			AddToolbar( mFindToolbar );

			FindController_t lController = FindController_t.Instance;
			lController.Initialize( new List<Native.ToolOverlayIntf_t> { mMapView as Native.ToolOverlayIntf_t } );
			lController.View.Name = "mFindView";
			lController.View.Dock = DockStyle.Left;
			lController.View.Width = 300;
			lController.View.Visible = false;
			mMainSplit.Panel2.Controls.Add( lController.View );

			// The searches of the last sessions (saved by the controller in the same form) and
			// the search row without the location field: the engine finds no cities here.
			mFindToolbar.FindTextCombo.RestoreFromString( new FindOptions_t().RecentSearches );
			mFindToolbar.RestoreNormalToolbar( false );
			mFindToolbar.GoButton.Click += HandleFindGoClicked;
			mFindToolbar.FindTextCombo.KeyPress += HandleFindTextKeyPress;
			PoiManager_t.CurrentPoiManager().ToolbarVisibleChanged += HandleFindToolbarVisibleChanged;
			PoiManager_t.CurrentPoiManager().ToolbarVisible = true;
			// View > Find shows the toolbar again once its close button or Escape hid it.
			AddMenuItem( mViewMenu, mpl.StringTable_t.findCommand, HandleFindClicked );
		}

		private void HandleFindClicked( object aSender, EventArgs aArgs )
		{
			PoiManager_t.CurrentPoiManager().ToolbarVisible = true;
			mFindToolbar.Visible = true;
			mFindToolbar.FindTextCombo.Focus();
		}

		/// <summary>
		/// Searches the text of the box (it goes to the top of the box's history) in the search
		/// types of the results view that shows, which shows.
		/// </summary>
		private void FindToolbarText()
		{
			mFindToolbar.FindTextCombo.Commit();
			FindController_t lController = FindController_t.Instance;
			lController.SearchText = mFindToolbar.FindTextCombo.Text;
			lController.View.Visible = true;
			lController.RefreshSearch();
		}

		private void HandleFindGoClicked( object aSender, EventArgs aArgs )
		{
			FindToolbarText();
		}

		/// <summary>
		/// Enter in the box searches (as a key press: while the box suggests a text from its
		/// history, Mono's combo box raises no key down).
		/// </summary>
		private void HandleFindTextKeyPress( object aSender, KeyPressEventArgs aArgs )
		{
			if ( aArgs.KeyChar == (char)Keys.Enter )
			{
				aArgs.Handled = true;
				FindToolbarText();
			}
		}

		private void HandleFindToolbarVisibleChanged( object aSender, EventArgs aArgs )
		{
			mFindToolbar.Visible = PoiManager_t.CurrentPoiManager().ToolbarVisible;
		}
	}
}
