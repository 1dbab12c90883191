using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// View > Recenter: a position typed in one of the grids, marked on the map, which the map
	/// centres on. The window is made once, with the map as the overlay of its marker, and
	/// hides instead of closing.
	/// </summary>
	internal partial class MainForm_t
	{
		private RecenterForm_t mRecenterForm;

		partial void AddRecenterMenuItem()
		{
			AddMenuItem( mViewMenu, Module1.GetResManager2().GetString( "Recenter" ), HandleRecenterClicked );
		}

		private void HandleRecenterClicked( object aSender, EventArgs aArgs )
		{
			if ( mRecenterForm == null || mRecenterForm.IsDisposed )
			{
				mRecenterForm = new RecenterForm_t( this );
				mRecenterForm.Initialize( new List<Native.ToolOverlayIntf_t> { mMapView as Native.ToolOverlayIntf_t } );
			}
			mRecenterForm.Show();
			mRecenterForm.Activate();
		}
	}
}
