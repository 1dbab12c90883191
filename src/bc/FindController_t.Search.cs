using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Native;

namespace bc
{
	/// <summary>
	/// The find controller's construction, its searches and the commands on the selected result.
	/// The searches run in the find engine (Module1.RunFindSearches), which reports back through
	/// the FinderClientIntf_t callbacks below: the search starts, results are found one by one and
	/// go into the result list of their search type, each type completes, the search ends.
	/// </summary>
	internal partial class FindController_t
	{
		// the most recent search texts kept (mSearchTextMru, FindOptions_t.RecentSearches)
		private const int cMaxRecentSearches = 10;

		// the panels of mView: the top results and the detailed results of one type
		private FindTopResultsPanel_t mTopPanel;
		private FindResultsPanel_t mDetailedPanel;

		// what the results in the lists were searched for; another text or centre makes them all
		// stale
		private String mLastSearchText;
		private bool mLastSearchNearPosition;

		private unsafe FindController_t()
		{
			mViewType = FindViewType_t.eUninitialized;
			mPreviousViewType = FindViewType_t.eUninitialized;
			mOptions = new FindOptions_t();
			// Mono's settings provider saves a setting that holds its default as empty text, which
			// reads back as no search types: the filters are set to their value so they save as it.
			mOptions.SearchFilters = mOptions.SearchFilters;
			mResultCache = new Dictionary<SearchType_t, FindResults_t>();
			mTopSearchFilters = new Dictionary<SearchType_t, FindFilter_t>();
			mSearchText = String.Empty;
			mSearchLocation = String.Empty;
			mLastSearchText = null;
			mSearchTextMru = new List<String>(mOptions.RecentSearches.Split(
				new String[] { cListDelimeter }, StringSplitOptions.RemoveEmptyEntries));

			// the native observer of map product changes: a MapObject whose controller handle
			// (at +8) leads Module1.NotifyProductChanged back to this controller
			mObserver = new NativeBiaPointerHolder();
			MapObject* lObserver = (MapObject*)Module1.@new((uint)sizeof(MapObject));
			*(int*)lObserver = 0;
			*(int*)((byte*)lObserver + 4) = 0;
			Module1.AllocateController((NativeStd.ControllerHandle*)((byte*)lObserver + 8), this);
			mObserver.Reset(lObserver);

			// the find manager, its listener and the searched database are the find engine's:
			// the holders stay empty
			mFindManager = new NativeFindManagerPointerHolder();
			mFindManagerListener = new NativeFindManagerListenerPointerHolder();
			mSearchCenter = new NativePositionHolder();
			mSearchDatabase = new NativeDatabasePointerHolder();

			mMarkerController = new FindMarkerController_t();

			mCityFinder = new CityFinder_t();
			mCityList = new List<String>();
			mCityAutoComplete = new AutoCompleteController_t();
			mCityAutoComplete.SearchRequest += HandleAutoCompleteCitySearchRequest;
			mCityAutoComplete.ItemRequest += HandleAutoCompleteCityItemRequest;

			mCreateCacheWorker = new BackgroundWorker();
			mCreateCacheWorker.WorkerSupportsCancellation = true;
			mCreateCacheWorker.DoWork += HandleCacheCreateStarting;
			mCreateCacheWorker.RunWorkerCompleted += HandleCacheCreateComplete;
			ProductDataCacheFactory_t.NeedToConfigureAllowedFindTypes += HandleNeedToConfigureAllowedFindTypes;

			mTopPanel = new FindTopResultsPanel_t();
			mDetailedPanel = new FindResultsPanel_t();
			mView = new FindView_t(mTopPanel, mDetailedPanel);
			ConnectView();
			ResultsViewTypeChanged += HandleResultsViewTypeChanged;

			LoadSearchFilter();
			FindViewType = FindViewType_t.eTop;
			StartCacheWorker();
		}

		/// <summary>
		/// Hands over the map views on which the results are marked and the selected result is
		/// outlined.
		/// </summary>
		public void Initialize(List<ToolOverlayIntf_t> aMapViews)
		{
			mMarkerController.Initialize(aMapViews);
		}

		/// <summary>
		/// The find pane the controller fills.
		/// </summary>
		public FindView_t View
		{
			get { return mView; }
		}

		//  ----------------------------------------------------------------
		//  Searching
		//

		/// <summary>
		/// Searches for the search text around the centre of the map; the text goes to the top of
		/// the recent searches.
		/// </summary>
		private unsafe void StartSearchWithString()
		{
			AddRecentSearch(mSearchText);
			mSearchCenter.Reset();
			StartSearch(false);
		}

		/// <summary>
		/// Searches around the centre of the map (an empty search centre).
		/// </summary>
		private unsafe void StartSearchWithCenterOfMap()
		{
			mSearchCenter.Reset();
			StartSearch(false);
		}

		/// <summary>
		/// Searches around aSearchCenter (the controller keeps a copy of it).
		/// </summary>
		private unsafe void StartSearchWithPosition(geo.Position_t* aSearchCenter)
		{
			geo.Position_t* lCenter = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			Buffer.MemoryCopy(aSearchCenter, lCenter, sizeof(geo.Position_t), sizeof(geo.Position_t));
			mSearchCenter.Reset(lCenter);
			StartSearch(true);
		}

		/// <summary>
		/// Searches again the shown view's search types whose result lists are stale (in the top
		/// view all of them; all, too, when the text or the centre changed): their old results and
		/// markers go, then the engine searches and reports.
		/// </summary>
		private unsafe void StartSearch(bool aNearPosition)
		{
			if (aNearPosition || mLastSearchNearPosition || mLastSearchText != mSearchText)
			{
				MarkAllDirty();
			}
			mLastSearchText = mSearchText;
			mLastSearchNearPosition = aNearPosition;

			List<FindFilter_t> lFilters = new List<FindFilter_t>();
			if (mViewType == FindViewType_t.eDetailed)
			{
				if (mDetailedSearchFilter != null)
				{
					lFilters.Add(mDetailedSearchFilter);
				}
			}
			else if (mViewType == FindViewType_t.eTop)
			{
				// the top panel starts every type's section afresh, so every type is searched
				foreach (FindFilter_t lFilter in mTopSearchFilters.Values)
				{
					GetResultList(lFilter.SearchType).IsDirty = true;
					lFilters.Add(lFilter);
				}
			}
			lFilters.RemoveAll(vFilter => !GetResultList(vFilter.SearchType).IsDirty);
			if (lFilters.Count == 0)
			{
				return;
			}

			foreach (FindFilter_t lFilter in lFilters)
			{
				FindResults_t lResults = GetResultList(lFilter.SearchType);
				mMarkerController.HideMarkers(lResults);
				if (mSelectedResult != null && lResults.Results.Contains(mSelectedResult))
				{
					SelectedResult = null;
				}
				lResults.Clear();
			}
			Module1.RunFindSearches(this, lFilters, mSearchText, NativePositionHolder.op_PointerDereference(mSearchCenter));
		}

		/// <summary>
		/// Stops the search of one type; its results are incomplete and need searching again.
		/// </summary>
		private unsafe void StopSearchForType(SearchType_t aSearchType)
		{
			if (!mFindManager.op_LogicalNot())
			{
				Module1.StopFindManagerSearch((fnd.Manager_t*)mFindManager.op_MemberSelection(), aSearchType);
			}
			GetResultList(aSearchType).IsDirty = true;
		}

		private void AddRecentSearch(String aSearchText)
		{
			if (String.IsNullOrEmpty(aSearchText))
			{
				return;
			}
			mSearchTextMru.Remove(aSearchText);
			mSearchTextMru.Insert(0, aSearchText);
			if (mSearchTextMru.Count > cMaxRecentSearches)
			{
				mSearchTextMru.RemoveRange(cMaxRecentSearches, mSearchTextMru.Count - cMaxRecentSearches);
			}
			SaveMruList();
		}

		//  ----------------------------------------------------------------
		//  Finder client notifications
		//

		public virtual unsafe void POIFound(fnd.PointResult_t* aPOI)
		{
			AddFoundResult(SearchType_t.ePoint, aPOI, ResultType_t.ePoint);
		}

		public virtual unsafe void AreaFound(fnd.AreaResult_t* aArea)
		{
			AddFoundResult(SearchType_t.ePoint, aArea, ResultType_t.eArea);
		}

		public virtual unsafe void GeocacheFound(occ.GeocacheResult_t* aGeocache)
		{
			AddFoundResult(SearchType_t.eGeocache, aGeocache, ResultType_t.eGeocache);
		}

		public virtual unsafe void YelpResultFound(fnd.YelpResult_t* aYelpResult)
		{
			AddFoundResult(SearchType_t.eYelp, aYelpResult, ResultType_t.eYelp);
		}

		public virtual unsafe void AddressFound(fnd.StreetResult_t* aAddress)
		{
			AddFoundResult(SearchType_t.eAddress, aAddress, ResultType_t.eAddress);
		}

		public virtual unsafe void UserDataFound(fnd.UserDataResult_t* aUserDataResult)
		{
			AddFoundResult(SearchType_t.eUserData, aUserDataResult, ResultType_t.eUserData);
		}

		public virtual unsafe void GpiFileDataFound(Globals.GpiFileDataResult* aGpiFileDataResult)
		{
			AddFoundResult(SearchType_t.ePoint, aGpiFileDataResult, ResultType_t.eGpiWpt);
		}

		/// <summary>
		/// The engine tells around which centre it searches; the pane shows no search centre, and
		/// the controller keeps the one it asked for (mSearchCenter).
		/// </summary>
		public virtual unsafe void NewCenterOfSearch(NativeStd.CenterOfSearch* aCenterOfSearch)
		{
		}

		public virtual void SearchStarted()
		{
			if (mViewType == FindViewType_t.eDetailed)
			{
				mDetailedPanel.FancyViewPanel.ClearAllChildren();
				mDetailedPanel.SearchStarted(mSearchText);
			}
			else
			{
				mTopPanel.SearchStarted(mSearchText);
			}
		}

		public virtual void SearchCompleted()
		{
			if (mViewType == FindViewType_t.eDetailed)
			{
				mDetailedPanel.SearchCompleted();
			}
			else
			{
				mTopPanel.SearchCompleted();
			}
		}

		/// <summary>
		/// A result the engine reported (valid only during the report): a copy of it goes into
		/// the result list of its search type and, when it ranks among the shown ones, into the
		/// view and onto the map.
		/// </summary>
		private unsafe void AddFoundResult(SearchType_t aSearchType, void* aResult, ResultType_t aResultType)
		{
			fnd.ResultIntf_t* lCopy = Module1.CopyFindResult(aResult);
			if (lCopy == null)
			{
				return;
			}
			FindResults_t lResults = GetResultList(aSearchType);
			int lInsertIndex = lResults.Insert(new FindResult_t(lCopy, aResultType));
			if (lInsertIndex != -1)
			{
				DisplayNewResult(lResults, lInsertIndex);
			}
		}

		//  ----------------------------------------------------------------
		//  Commands on the selected result
		//

		/// <summary>
		/// Puts the selected result's balloon up and centres the map on it.
		/// </summary>
		private unsafe void ShowOnMap()
		{
			if (mSelectedResult == null)
			{
				return;
			}
			mSelectedResult.CreateMarker();
			mSelectedResult.Marker.ShowPopup();
			geo.Position_t* lPosition = mSelectedResult.Result != null ? Module1.FindResultPosition(mSelectedResult.Result) : null;
			if (lPosition != null)
			{
				Module1.CenterMapAt(lPosition);
			}
		}

		/// <summary>
		/// Prints the map around the selected result with the result marked.
		/// </summary>
		private void PrintSelected()
		{
			if (mSelectedResult == null)
			{
				return;
			}
			List<FindResult_t> lResults = new List<FindResult_t>();
			lResults.Add(mSelectedResult);
			Module1.PrintFindResults(lResults);
		}

		/// <summary>
		/// Stores a waypoint for the selected result and selects it.
		/// </summary>
		private unsafe void CreateWaypointsAndUpdateSelection()
		{
			CreateWaypointForSelectedResult();
		}

		/// <summary>
		/// Stores a waypoint for the selected result (not for a named trail, which has no single
		/// position) and selects it; null when none could be stored.
		/// </summary>
		private unsafe gdb.WaypointId_t* CreateWaypointForSelectedResult()
		{
			if (mSelectedResult == null || mSelectedResult is TrailResult_t || mSelectedResult.Result == null)
			{
				return null;
			}
			gdb.WaypointId_t* lId = Module1.CreateWaypointFromFindResult(mSelectedResult.Result);
			if (lId != null)
			{
				Module1.GetSelection().Set(lId);
			}
			return lId;
		}

		/// <summary>
		/// Appends the selected named trail to the active route.
		/// </summary>
		private unsafe void AddNamedTrailToSelectedRoute()
		{
			TrailResult_t lTrail = mSelectedResult as TrailResult_t;
			if (lTrail != null && Module1.GetUserDataEditor().CanAddNamedTrailToActiveRoute())
			{
				Module1.AddNamedTrailToRoute(Module1.GetActiveDataInstance().ActiveRouteId(), lTrail.Trail);
			}
		}

		/// <summary>
		/// Appends a waypoint stored for the selected result to the active route, which is saved
		/// and selected (as Module1.AddWaypointsToRoute does for dropped waypoints).
		/// </summary>
		private unsafe void AddResultsToSelectedRoute()
		{
			ActiveData_t lActiveData = Module1.GetActiveDataInstance();
			if (!lActiveData.ActiveRouteIsKnown())
			{
				return;
			}
			gdb.WaypointId_t* lId = CreateWaypointForSelectedResult();
			if (lId == null)
			{
				return;
			}
			RouteTag_t lRoute = RouteTag_t.Route(lActiveData.ActiveRouteId());
			lRoute.ViaPoints.Add(new RouteWaypointTag_t(WaypointTag_t.Waypoint(lId)));
			lRoute.SaveAsAutoRoute();
			Module1.GetSelection().Set(lRoute);
		}

		/// <summary>
		/// A new route that starts at a waypoint stored for the selected result.
		/// </summary>
		private unsafe void CreateRouteFromResult()
		{
			if (CreateWaypointForSelectedResult() != null)
			{
				Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypoint();
			}
		}

		//  ----------------------------------------------------------------
		//  The view
		//

		/// <summary>
		/// Connects the buttons, the context menus and the result lists of both panels to the
		/// controller's handlers.
		/// </summary>
		private void ConnectView()
		{
			mTopPanel.RefreshButton.Click += HandleRefreshSearch;
			mTopPanel.StopButton.Click += HandleStopSearch;
			mTopPanel.AdvancedButton.Click += HandleOptionsRequested;
			ConnectTypeButton(mTopPanel.PoiButton, SearchType_t.ePoint);
			ConnectTypeButton(mTopPanel.AddressButton, SearchType_t.eAddress);
			ConnectTypeButton(mTopPanel.AdventureButton, SearchType_t.eAdventure);
			ConnectTypeButton(mTopPanel.ConnectButton, SearchType_t.eConnectActivity);
			ConnectTypeButton(mTopPanel.OpenCachingButton, SearchType_t.eGeocache);
			ConnectTypeButton(mTopPanel.UserDataButton, SearchType_t.eUserData);
			ConnectTypeButton(mTopPanel.NamedTrailButton, SearchType_t.eNamedTrail);
			ConnectTypeButton(mTopPanel.YelpButton, SearchType_t.eYelp);
			mTopPanel.CreateWaypointMenuItem.Click += HandleCreateWaypoints;
			mTopPanel.CreateRouteFromTrailMenuItem.Click += HandleCreateRouteFromTrail;
			mTopPanel.AddTrailToRouteMenuItem.Click += HandleAddTrailToRoute;
			mTopPanel.CreateRouteFromResultMenuItem.Click += HandleCreateRouteFromResult;
			mTopPanel.AddToRouteMenuItem.Click += HandleAddResultsToSelectedRoute;
			mTopPanel.ShowOnMapMenuItem.Click += HandleShowOnMap;
			mTopPanel.PrintMenuItem.Click += HandlePrintSelected;
			ConnectResultList(mTopPanel.ResultsList);

			mDetailedPanel.BackButton.Click += HandleTopResultsRequested;
			mDetailedPanel.RefreshButton.Click += HandleRefreshSearch;
			mDetailedPanel.StopButton.Click += HandleStopSearch;
			mDetailedPanel.AdvancedButton.Click += HandleOptionsRequested;
			mDetailedPanel.FilterChanged += delegate(object aSender, EventArgs aArgs)
			{
				HandleDetailedSearchRequested(aSender, new SearchFiltersChangedEventArgs_t(mDetailedPanel.Filter));
			};
			mDetailedPanel.CreateWaypointMenuItem.Click += HandleCreateWaypoints;
			mDetailedPanel.CreateRouteFromTrailMenuItem.Click += HandleCreateRouteFromTrail;
			mDetailedPanel.AddTrailToRouteMenuItem.Click += HandleAddTrailToRoute;
			mDetailedPanel.CreateRouteFromResultMenuItem.Click += HandleCreateRouteFromResult;
			mDetailedPanel.AddToRouteMenuItem.Click += HandleAddResultsToSelectedRoute;
			mDetailedPanel.ShowOnMapMenuItem.Click += HandleShowOnMap;
			mDetailedPanel.PrintMenuItem.Click += HandlePrintSelected;
			ConnectResultList(mDetailedPanel.FancyViewPanel);
		}

		private void ConnectTypeButton(ToolStripButton aButton, SearchType_t aSearchType)
		{
			aButton.Click += delegate(object aSender, EventArgs aArgs)
			{
				HandleSearchTypeToggled(aSender, new SearchTypeEventArgs_t(aSearchType));
			};
		}

		/// <summary>
		/// Selecting an entry of the list (the click the list passes on up from the entry) selects
		/// the result it carries (FindView_t puts the result in the entry's Tag); a double click
		/// shows it on the map.
		/// </summary>
		private void ConnectResultList(ControlListTable_t aList)
		{
			aList.Notified += delegate(object aSender, ControlListEventArgs aArgs)
			{
				if (aArgs.Action != ControlListEventArgs.action.eCLICK)
				{
					return;
				}
				Control lEntry = aSender as Control;
				if (lEntry == null || !(lEntry.Tag is FindResult_t))
				{
					lEntry = aList.SelectedItem as Control;
				}
				FindResult_t lResult = lEntry != null ? lEntry.Tag as FindResult_t : null;
				HandleSelectedResultChanged(aSender, new SelectedResultChangedEventArgs_t(lResult));
			};
			aList.ChildItemDoubleClicked += HandleHardSelect;
		}

		/// <summary>
		/// Shows the panel of the results view: the top results or the detailed results (the
		/// options view shows neither).
		/// </summary>
		private void HandleResultsViewTypeChanged(object aSender, EventArgs aArgs)
		{
			mTopPanel.Visible = mViewType == FindViewType_t.eTop;
			mDetailedPanel.Visible = mViewType == FindViewType_t.eDetailed;
		}
	}
}
