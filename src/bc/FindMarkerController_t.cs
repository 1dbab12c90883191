using Native;
using NativeStd;
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	//================================================================
	partial class FindMarkerController_t : IDisposable
	{

		#region Class Member Declarations

		//--------------------------------------------------------------
		private List<ToolOverlayIntf_t> mMapViews;
		/// <summary>
		/// Outlines are kept per map view so each view's overlay can be disposed on its own when
		/// the selection changes.
		/// </summary>
		private Dictionary<ToolOverlayIntf_t, GeoRegionIntf_t> mAreaOutlines;
		private Dictionary<ToolOverlayIntf_t, TrailIntf_t> mTrailOutlines;
		private Dictionary<ToolOverlayIntf_t, TrailIntf_t> mAdventureTrailOutlines;
		/// <summary>
		/// Markers are keyed by search type, then an integer key, then map view.
		/// </summary>
		private Dictionary<SearchType_t, Dictionary<int, 
			Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>>> mResultMarkers;
		private readonly NativeHandleOwner2 mTypeImageCache;

		#endregion Class Member Declarations

		//--------------------------------------------------------------
		private void DisposeController()
		{
		}

		//--------------------------------------------------------------
		public void Initialize(
			List<ToolOverlayIntf_t> aMapViews)
		{
			ToolOverlayIntf_t vMapView = null;
			
			foreach (ToolOverlayIntf_t vCurrentView in aMapViews)
			{
				vMapView = vCurrentView;
				mMapViews.Add(vMapView);
			}
			
			// Subscribing here means outlines follow selection changes only after Initialize has
			// run; calling it twice adds the views and the handler twice.
			Module1.GetFindControllerInstance().SelectedResultChanged += HandleSelectedResultChanged;
		}

		//--------------------------------------------------------------
		public void RefreshOutline()
		{
			// Does nothing when no result is selected, so existing outlines stay as they are.
			if (Module1.GetFindControllerInstance().SelectedResult != null)
			{
				ShowOutline(Module1.GetFindControllerInstance().SelectedResult);
			}
		}
		
		//--------------------------------------------------------------
		private void HideOutline()
		{
			// Disposes every view's outline before clearing, so native overlays are released
			// rather than just forgotten.
			Module1.DisposeAndClearDictionary<ToolOverlayIntf_t, GeoRegionIntf_t>(mAreaOutlines);
			Module1.DisposeAndClearDictionary<ToolOverlayIntf_t, TrailIntf_t>(mTrailOutlines);
			Module1.DisposeAndClearDictionary<ToolOverlayIntf_t, TrailIntf_t>(mAdventureTrailOutlines);
		}

		//--------------------------------------------------------------
		private void HandleSelectedResultChanged(
			object sender, 
			EventArgs e)
		{
			FindResult_t vResult = null;
			
			// Old outlines are removed first so a new selection, or a cleared one, never leaves
			// the previous result drawn.
			HideOutline();
			vResult = Module1.GetFindControllerInstance().SelectedResult;
			
			if (vResult != null)
			{
				ShowOutline(vResult);
			}
		} // handleSelectedResultChanged()

		//--------------------------------------------------------------
		protected virtual void Dispose(
			bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					DisposeController();
				}
				finally
				{
					((IDisposable)(mTypeImageCache)).Dispose();
				}
			}
		}

		//--------------------------------------------------------------
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	} // class FindMarkerController_t
} // namespace bc
