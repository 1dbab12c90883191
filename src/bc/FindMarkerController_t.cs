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
		/// <summary>
		/// A controller with no map views yet (Initialize hands them over), no outlines and no
		/// markers. The cache of the search types' marker images is the drawing engine's and
		/// holds none here.
		/// </summary>
		public unsafe FindMarkerController_t()
		{
			mMapViews = new List<ToolOverlayIntf_t>();
			mAreaOutlines = new Dictionary<ToolOverlayIntf_t, GeoRegionIntf_t>();
			mTrailOutlines = new Dictionary<ToolOverlayIntf_t, TrailIntf_t>();
			mAdventureTrailOutlines = new Dictionary<ToolOverlayIntf_t, TrailIntf_t>();
			mResultMarkers = new Dictionary<SearchType_t, Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>>>();
			mTypeImageCache = new NativeHandleOwner2(null);
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Takes every marker and outline off the map views and stops following the selection.
		/// </summary>
		private void DisposeController()
		{
			HideAllMarkers();
			HideOutline();
			Module1.GetFindControllerInstance().SelectedResultChanged -= HandleSelectedResultChanged;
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
		/// <summary>
		/// Outlines the selected result on every map view: an area result's region, a named
		/// trail's segments. Outlines shown before go first.
		/// </summary>
		private unsafe void ShowOutline(FindResult_t aResult)
		{
			HideOutline();

			gdi.Color_t lOutlineColor;
			gdi.Color_t lFillColor;
			// Magenta outline, the fill the same colour at a quarter opacity.
			Module1.SetColorFromColorRef(&lOutlineColor, 0x00FF00FFu, 255);
			Module1.SetColorFromColorRef(&lFillColor, 0x00FF00FFu, 64);

			geo.Region_t* lRegion = Module1.FindResultRegion(aResult.Result);
			NativeMapObject* lTrail = Module1.FindResultTrailSegments(aResult.Result);
			foreach (ToolOverlayIntf_t vMapView in mMapViews)
			{
				if (lRegion != null)
				{
					mAreaOutlines[vMapView] = vMapView.CreateGeoRegion(lRegion, &lOutlineColor, &lFillColor);
				}
				if (lTrail != null)
				{
					mTrailOutlines[vMapView] = vMapView.CreateTrail(lTrail, &lOutlineColor);
				}
			}
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Puts a marker on every map view for each of the first aNumItems results of the list
		/// (keyed by their place in it); the markers shown before for the list's search type go.
		/// A result without a position gets none. The marker image comes from the map's symbol
		/// images, which the drawing engine holds: without it the marker is drawn as its anchor.
		/// </summary>
		public unsafe void UpdateMarkers(FindResults_t aResults, int aNumItems)
		{
			HideMarkers(aResults);

			Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>> vMarkers =
				new Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>>();
			int vCount = Math.Min(aNumItems, aResults.Count);
			for (int i = 0; i < vCount; i++)
			{
				geo.Position_t* vPosition = Module1.FindResultPosition(aResults.Results[i].Result);
				if (vPosition == null)
				{
					continue;
				}
				Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t> vViewMarkers = new Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>();
				foreach (ToolOverlayIntf_t vMapView in mMapViews)
				{
					vViewMarkers[vMapView] = vMapView.CreateWorldOverlay(vPosition, null);
				}
				vMarkers[i] = vViewMarkers;
			}
			mResultMarkers[aResults.SearchType] = vMarkers;
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Takes the markers of the list's search type off every map view.
		/// </summary>
		public void HideMarkers(FindResults_t aResults)
		{
			Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>> vMarkers;
			if (mResultMarkers.TryGetValue(aResults.SearchType, out vMarkers))
			{
				DisposeMarkers(vMarkers);
				mResultMarkers.Remove(aResults.SearchType);
			}
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Takes every marker of every search type off the map views.
		/// </summary>
		public void HideAllMarkers()
		{
			foreach (Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>> vMarkers in mResultMarkers.Values)
			{
				DisposeMarkers(vMarkers);
			}
			mResultMarkers.Clear();
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Disposes the markers (the map views they stand on stay).
		/// </summary>
		private static void DisposeMarkers(Dictionary<int, Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t>> aMarkers)
		{
			foreach (Dictionary<ToolOverlayIntf_t, WorldOverlayIntf_t> vViewMarkers in aMarkers.Values)
			{
				foreach (WorldOverlayIntf_t vMarker in vViewMarkers.Values)
				{
					IDisposable vDisposable = vMarker as IDisposable;
					if (vDisposable != null)
					{
						vDisposable.Dispose();
					}
				}
			}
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
