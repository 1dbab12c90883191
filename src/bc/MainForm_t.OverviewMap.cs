using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// View > Overview Map: the small map window that floats over the map's side of the main
	/// window, anchored to its nearest corners; the item shows and hides it.
	/// </summary>
	internal partial class MainForm_t
	{
		private MiniMapWindow_t mMiniMapWindow;
		private ToolStripMenuItem mOverviewMapMenuItem;

		partial void AddOverviewMapMenuItem()
		{
			mOverviewMapMenuItem = AddMenuItem( mViewMenu, Module1.GetResManager().GetString( "Overview Map" ), HandleOverviewMapClicked );
		}

		private void HandleOverviewMapClicked( object aSender, EventArgs aArgs )
		{
			if ( mMiniMapWindow != null && mMiniMapWindow.Visible )
			{
				mMiniMapWindow.Hide();
				mOverviewMapMenuItem.Checked = false;
				return;
			}
			if ( mMiniMapWindow == null )
			{
				mMiniMapWindow = new MiniMapWindow_t();
				mMiniMapWindow.TopLevel = false;
				mMiniMapWindow.Parent = mMainSplit.Panel2;
				mMiniMapWindow.Location = new Point( mMainSplit.Panel2.ClientSize.Width - mMiniMapWindow.Width, mMainSplit.Panel2.ClientSize.Height - mMiniMapWindow.Height );
				mMiniMapWindow.FormClosed += HandleOverviewMapClosed;
				mMiniMapWindow.Initialize();
			}
			mMiniMapWindow.Show();
			mMiniMapWindow.BringToFront();
			mOverviewMapMenuItem.Checked = true;
		}

		private void HandleOverviewMapClosed( object aSender, FormClosedEventArgs aArgs )
		{
			mMiniMapWindow = null;
			mOverviewMapMenuItem.Checked = false;
		}
	}
}
