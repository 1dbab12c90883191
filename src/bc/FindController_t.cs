using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using Native;

namespace bc
{
	//  ================================================================
	/* Controller for the find page. 
	 * 
	 * NOTE: This object performs all UI stuff (display results, populate
	 * drop downs, etc...) on the UI thread. It does this because all 
	 * of the native calls into the find controller library are synchronous. 
	*/
	internal partial class FindController_t : FinderClientIntf_t, IDisposable
	{
		//  ----------------------------------------------------------------    
		//  Events
		//
		public event EventHandler SearchTextChanged;
		public event EventHandler SelectedResultChanged;
		public event EventHandler ResultsViewTypeChanged;
		public event EventHandler SupportedTypesChanged;

		//  ----------------------------------------------------------------    
		//  Constants
		//
		private const String cListDelimeter = ">:)>";

		//  map items that can always be searched for, regardless of the product data
		//
		private const int cAlwaysSupportedItem = 273;
		private const int cFirstAlwaysSupportedRangeItem = 394;
		private const int cLastAlwaysSupportedRangeItem = 399;

		//  ----------------------------------------------------------------    
		//  Instance variables
		//

		private static FindController_t mInstance = null;

		// current view type
		//  logically only one panel is active at a time
		//
		private FindViewType_t mViewType;
		private FindViewType_t mPreviousViewType;

		// The view of this controller
		private FindView_t mView;

		//  marker controller (manages map markers)
		//
		private FindMarkerController_t mMarkerController;

		//  UI state persisted across sessions
		//
		private FindOptions_t mOptions;

		//  database of results from last search
		//  need a strong reference to this obj so that the 
		//  markers hanging off the results don't go stale
		//
		private ProductDataCache_t mDataCache;

		//  cache creation worker
		//
		private BackgroundWorker mCreateCacheWorker;

		//  city lookup & autocomplete
		//
		private CityFinder_t mCityFinder;
		private AutoCompleteController_t mCityAutoComplete;
		private List<String> mCityList;

		//  Cache of what has been found
		private Dictionary<SearchType_t, FindResults_t> mResultCache;

		//	Currently selected result
		private FindResult_t mSelectedResult;

		//  ----------------------------------------------------------------    
		//  Native interactions
		//

		// the observer class for listening to the global observer
		private readonly NativeBiaPointerHolder mObserver;

		// search results database
		private readonly NativeFindManagerPointerHolder mFindManager;
		private readonly NativeFindManagerListenerPointerHolder mFindManagerListener;
		private readonly NativePositionHolder mSearchCenter;

		//  ----------------------------------------------
		//  State

		private String mSearchText;

		// only used for TopResults
		private Dictionary<SearchType_t, FindFilter_t> mTopSearchFilters;
		// only used for detailed find
		private FindFilter_t mDetailedSearchFilter;
		// the find location (empty implies that the search is near the center of the map)
		// this will be populated when the user is in city search mode. 
		private String mSearchLocation;

		private List<String> mSearchTextMru;

		private bool mHasPendingTask;

		private readonly NativeDatabasePointerHolder mSearchDatabase;

		//  Since this class implements factory methods that return a static instance
		//  we need to protect against mutliple writerts.
		//
		private static readonly Object mSyncLock = new Object();

		/* Access to the singleton instance.
		*/
		public static FindController_t Instance
		{
			// Double-checked locking: the unlocked test skips the lock once the instance exists,
			// and the second test inside the lock stops two threads that both saw null from each
			// building one.
			get
			{
				if (mInstance == null)
				{
					lock (mSyncLock)
					{
						if (mInstance == null)
						{
							mInstance = new FindController_t();
						}
					}
				}
				return mInstance;
			}
		}

		public FindViewType_t FindViewType
		{
			get { return mViewType; }
			set { SetFindViewType(value); }
		}

		public FindResult_t SelectedResult
		{
			get { return mSelectedResult; }
			set { SetSelectedResult(value); }
		}

		//  result caching
		//
		public ushort MaxResults
		{
			// Fixed cap on rows in the detailed panel; DisplayNewResult also uses it as the number
			// of markers to show in detailed view.
			get { return 30; }
		}

		public Dictionary<SearchType_t, FindResults_t> ResultsCache
		{
			get { return mResultCache; }
		}

		public String SearchText
		{
			get
			{
				return mSearchText;
			}
			set
			{
				// Trims before comparing, so "  park " and "park" count as the same text and raise
				// no SearchTextChanged. A null value throws here.
				String sanitizedText = value.Trim();
				if (mSearchText != sanitizedText)
				{
					mSearchText = sanitizedText;
					this.OnSearchTextChanged(EventArgs.Empty);
				}
			}
		}

		//  Searching
		//
		public void Find(String aSearchText, List<FindFilter_t> aFilters)
		{
			// Any running search is stopped before the filters change, so results from the old
			// search do not land in result lists that were just marked dirty for the new one.
			StopAllSearches();
			SearchText = aSearchText;
			// Two or more filters open the top view, exactly one opens the detailed view, and an
			// empty list returns without starting a search. The search text has already been
			// stored by then.
			if (aFilters.Count > 1)
			{
				FindViewType = FindViewType_t.eTop;
				SetTopSearchFilters(aFilters);
			}
			else if (aFilters.Count == 1)
			{
				FindViewType = FindViewType_t.eDetailed;
				SetDetailedSearchFilter(aFilters[0]);
			}
			else
			{
				return;
			}
			StartSearchWithString();
		}

		public void Find(FindFilter_t aFilter)
		{
			StopAllSearches();
			FindViewType = FindViewType_t.eDetailed;
			SearchText = String.Empty;
			SetDetailedSearchFilter(aFilter);
			StartSearchWithCenterOfMap();
		}

		public unsafe void FindNear(FindFilter_t aFilter, geo.Position_t* aSearchCenter)
		{
			StopAllSearches();
			FindViewType = FindViewType_t.eDetailed;
			SearchText = String.Empty;
			SetDetailedSearchFilter(aFilter);
			StartSearchWithPosition(aSearchCenter);
		}

		public void FindTopResults()
		{
			StopAllSearches();
			FindViewType = FindViewType_t.eTop;
			SearchText = String.Empty;
			StartSearchWithCenterOfMap();
		}

		public bool TypeIsSupported(mpl.Items_t aItem)
		{
			// Items 273 and 394 through 399 count as searchable even before the product data cache
			// exists.
			int itemValue = (int)aItem;
			if (itemValue == cAlwaysSupportedItem ||
				(itemValue >= cFirstAlwaysSupportedRangeItem && itemValue <= cLastAlwaysSupportedRangeItem))
			{
				return true;
			}

			// While no cache is loaded, for example while the background worker is still building
			// it, every other item reports as unsupported.
			ProductDataCache_t dataCache = mDataCache;
			if (dataCache == null)
			{
				return false;
			}

			// Checks the point features first, then the area features.
			return dataCache.PointFeatures.Contains((uint)aItem) ||
				dataCache.AreaFeatures.Contains((uint)aItem);
		}

		public void Cancel()
		{
			StopAllSearches();
		}

		//  Search filters
		//
		public void SetDetailedSearchFilter(FindFilter_t aFilter)
		{
			mDetailedSearchFilter = aFilter;
			mView.SetSearchFilterDetailed(aFilter);
			FindResults_t results = GetResultList(aFilter.SearchType);
			// Marks this type's results stale so the next search fills them again.
			results.IsDirty = true;
		}

		public void AddTopSearchFilter(FindFilter_t aFilter)
		{
			// Removing the old entry first lets a new filter replace one of the same type, since
			// Dictionary.Add throws on a duplicate key.
			if (mTopSearchFilters.ContainsKey(aFilter.SearchType))
			{
				mTopSearchFilters.Remove(aFilter.SearchType);
			}
			mTopSearchFilters.Add(aFilter.SearchType, aFilter);
			mView.AddSearchTypeTop(aFilter.SearchType);
			FindResults_t results = GetResultList(aFilter.SearchType);
			results.IsDirty = true;
		}

		public void RemoveTopSearchFilter(SearchType_t aFilterType)
		{
			if (mTopSearchFilters.ContainsKey(aFilterType))
			{
				mTopSearchFilters.Remove(aFilterType);
				mView.RemoveSearchTypeTop(aFilterType);
				HideMarkersForSearchType(aFilterType);
			}
		}

		public void RemoveTopSearchFilter(FindFilter_t aFilter)
		{
			RemoveTopSearchFilter(aFilter.SearchType);
		}

		public bool TopSearchContainsFilter(SearchType_t aFilterType)
		{
			return mTopSearchFilters.ContainsKey(aFilterType);
		}

		public void SetTopSearchFilters(List<FindFilter_t> aFilters)
		{
			// The old and requested type sets are taken before mTopSearchFilters is cleared; only
			// the differences are sent to the view, so panels kept between the two sets are not
			// rebuilt.
			HashSet<SearchType_t> previousTypes = new HashSet<SearchType_t>(mTopSearchFilters.Keys);
			HashSet<SearchType_t> requestedTypes = new HashSet<SearchType_t>();
			foreach (FindFilter_t filter in aFilters)
			{
				requestedTypes.Add(filter.SearchType);
			}

			// types that are new to the top panel
			//
			HashSet<SearchType_t> addedTypes = new HashSet<SearchType_t>(requestedTypes);
			addedTypes.ExceptWith(previousTypes);

			// types that are no longer on the top panel
			//
			HashSet<SearchType_t> removedTypes = new HashSet<SearchType_t>(previousTypes);
			removedTypes.ExceptWith(requestedTypes);

			// A duplicate SearchType in aFilters makes Add throw here.
			mTopSearchFilters.Clear();
			foreach (FindFilter_t filter in aFilters)
			{
				mTopSearchFilters.Add(filter.SearchType, filter);
			}

			foreach (SearchType_t searchType in addedTypes)
			{
				mView.AddSearchTypeTop(searchType);
				FindResults_t results = GetResultList(searchType);
				results.IsDirty = true;
			}

			foreach (SearchType_t searchType in removedTypes)
			{
				mView.RemoveSearchTypeTop(searchType);
				HideMarkersForSearchType(searchType);
			}
		}

		//  Search state
		//
		public unsafe void StopAllSearches()
		{
			// The native pointer holder may be empty; calls go to the native manager only when it
			// holds a pointer.
			if (!mFindManager.op_LogicalNot())
			{
				Module1.StopFindManagerSearches((fnd.Manager_t*)mFindManager.op_MemberSelection());
			}
		}

		public unsafe bool IsSearching()
		{
			if (mFindManager.op_LogicalNot())
			{
				return false;
			}
			return Module1.IsFindManagerSearching((fnd.Manager_t*)mFindManager.op_MemberSelection());
		}

		public void RefreshSearch()
		{
			StopAllSearches();
			MarkAllDirty();
			// The options page and the empty view have no results panel, so the search goes back
			// to the last results view. Anything but detailed goes to top.
			if (FindViewType == FindViewType_t.eUninitialized || FindViewType == FindViewType_t.eOptions)
			{
				if (mPreviousViewType == FindViewType_t.eDetailed)
				{
					FindViewType = FindViewType_t.eDetailed;
				}
				else
				{
					FindViewType = FindViewType_t.eTop;
				}
			}
			StartSearchWithString();
			// If the detailed search shows nothing, this falls back to the top view.
			if (!mView.ResultsAreVisible())
			{
				FindViewType = FindViewType_t.eTop;
			}
		}

		public void HideAllMarkers()
		{
			mMarkerController.HideAllMarkers();
		}

		public void RefreshBalloons()
		{
			UpdateProperties();
		}

		//  Finder client notifications
		//
		public virtual unsafe void AdventureFound(fnd.AdventureResult_t* aAdventureResult)
		{
		}

		public virtual unsafe void AdventureOutlineDownloaded(NativeStd.IlBuffer* aAdventureId)
		{
		}

		public virtual unsafe void TrailFound(Globals.TrailResult* aTrailResult)
		{
			FindResults_t results = GetResultList(SearchType_t.eNamedTrail);
			// Insert returns -1 when the result is not kept. Otherwise it returns the sorted
			// position, which decides if the result is visible.
			int insertIndex = results.Insert(new TrailResult_t(Module1.ReleaseTrailResult((Globals.TrailResultRef*)aTrailResult)));
			if (insertIndex != -1)
			{
				DisplayNewResult(results, insertIndex);
			}
		}

		public virtual void POISearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.ePoint);
			// A completion notice only clears the dirty flag; the results already arrived one at a
			// time through the Found callbacks.
			results.IsDirty = false;
		}

		public virtual void AddressSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eAddress);
			results.IsDirty = false;
		}

		public virtual void DorlerenConnectActivitiesSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eConnectActivity);
			results.IsDirty = false;
		}

		public virtual void GeocacheSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eGeocache);
			results.IsDirty = false;
		}

		public virtual void NamedTrailsSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eNamedTrail);
			results.IsDirty = false;
		}

		public virtual void UserDataSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eUserData);
			results.IsDirty = false;
		}

		public virtual void AdventureSearchComplete()
		{
			FindResults_t results = GetResultList(SearchType_t.eAdventure);
			results.IsDirty = false;
		}

		//  Locations
		private void DisplayNewResult(FindResults_t aResults, int aInsertIndex)
		{
			// The top panel shows 5 rows per type. A result inserted at index 5 or more is kept in
			// the list but not shown.
			const int cNumItemsTop = 5;

			// add to the ui list
			switch (mViewType)
			{
			case FindViewType_t.eDetailed:
				if (aInsertIndex < MaxResults)
				{
					mView.AddResultToDetailedPanel(aResults, aInsertIndex);
				}
				break;
			case FindViewType_t.eTop:
				if (aInsertIndex < cNumItemsTop)
				{
					mView.AddResultToTopPanel(aResults, aInsertIndex);
				}
				break;

			// The options and empty views show no results, so no markers are updated either.
			default:
				return;
			}
			// add to the world
			// really hacky - need to know how many items we are displaying
			int numItemsDisplayed = cNumItemsTop;
			if (mViewType == FindViewType_t.eDetailed)
			{
				numItemsDisplayed = (int)MaxResults;
			}

			mMarkerController.UpdateMarkers(aResults, numItemsDisplayed);
		}

		//  Type support
		//

		private void LoadSearchFilter()
		{
			// always start with an empty list
			//
			List<SearchType_t> defaultSearchTypes = new List<SearchType_t>();
			defaultSearchTypes.Add(SearchType_t.ePoint);
			defaultSearchTypes.Add(SearchType_t.eAddress);
			if (Module1.GetApplicationFeatures().SupportDorlerenAdventures())
			{
				defaultSearchTypes.Add(SearchType_t.eAdventure);
			}
			defaultSearchTypes.Add(SearchType_t.eConnectActivity);
			defaultSearchTypes.Add(SearchType_t.eGeocache);
			defaultSearchTypes.Add(SearchType_t.eUserData);
			defaultSearchTypes.Add(SearchType_t.eNamedTrail);

			if (Module1.GetApplicationFeatures().SupportYelp())
			{
				defaultSearchTypes.Add(SearchType_t.eYelp);
			}

			// forget what was there before
			//
			foreach (SearchType_t searchType in defaultSearchTypes)
			{
				// Clears every type that could be on the top panel before adding the saved set, so
				// no type stays from an earlier load.
				mView.RemoveSearchTypeTop(searchType);
			}

			// retrieve the options list and if it is set to 
			// UseDefault 'use' the default list
			// otherwise build up the brush to find active
			// search types
			// 
			List<SearchType_t> activeTypes = null;
			string delimitedFilterList = mOptions.SearchFilters;
			// The literal "UseDefault" chooses the product defaults. Any other value is a list of
			// enum names joined by cListDelimeter.
			if (delimitedFilterList.Equals("UseDefault"))
			{
				activeTypes = Module1.GetApplicationFeatures().DefaultSearchTypes();
			}
			else
			{
				activeTypes = new List<SearchType_t>();

				String[] delimeters = { cListDelimeter };
				// Empty entries are dropped. The list written by SaveMruList starts with the
				// delimiter, so its first split item would be empty.
				String[] searchTypeList = delimitedFilterList.Split(delimeters, StringSplitOptions.RemoveEmptyEntries);
				foreach (String searchTypeName in searchTypeList)
				{
					try
					{
						Object enumValue = Enum.Parse(typeof(SearchType_t), searchTypeName);
						activeTypes.Add((SearchType_t)enumValue);
					}
					catch (ArgumentException)
					{
						// do nothing
					}
				}
			}

			// add each to the top search panel
			//
			foreach (SearchType_t type in activeTypes)
			{
				AddTopSearchFilter(new FindFilter_t(type));
			}
		}

		// -------------------------------------------------------------
		//  MRU list

		private void SaveMruList()
		{
			StringBuilder delimitedString = new StringBuilder();
			foreach (String text in mSearchTextMru)
			{
				// Each entry gets the delimiter before it, so two texts are stored as ">:)>a>:)>b"
				// and an empty list is stored as "".
				delimitedString.Append(cListDelimeter);
				delimitedString.Append(text);
			}

			mOptions.RecentSearches = delimitedString.ToString();

			// this is probably expensive but may be needed in case of a crash...
			//
			mOptions.Save();
		}

		//  Threading management
		//
		private void ShutdownThreads()
		{
			// clears any pending asychornously fired up work
			//
			mHasPendingTask = false;

			// stop any ongoing searches
			//
			StopAllSearches();

			// kill the worker thread that is building the cache
			//
			if (mCreateCacheWorker.IsBusy)
			{
				// Only asks the worker to cancel. The cache factory gets the worker and must check
				// CancellationPending itself.
				mCreateCacheWorker.CancelAsync();
			}
		}

		// Methods called in response to controller notification
		//
		private void ConfigureAllowedFindTypes(List<uint> aPointFeatures, List<uint> aAreaFeatures)
		{
			// The feature lists are not used here. Listeners read support again through
			// TypeIsSupported.
			EventHandler handler = this.SupportedTypesChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void OnSelectedResultChanged(EventArgs e)
		{
			EventHandler handler = this.SelectedResultChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void CreateRouteFromNamedTrail()
		{
			TrailResult_t trailResult = null;

			// Check state before actually asking anything to occur
			if (mSelectedResult != null)
			{
				trailResult = mSelectedResult as TrailResult_t;

				// Check to make sure we have a named trail and are able to 
				// actually create a new route at the moment.
				if (trailResult != null &&
					Module1.GetUserDataEditor().CreateRouteFromNamedTrailAllowed())
				{
					// Actually ask the system to create a new route.
					Module1.GetUserDataEditor().CreateRouteFromNamedTrail(trailResult);
				}
			}
		}

		private void HideMarkersForSearchType(SearchType_t aSearchType)
		{
			FindResults_t results = GetResultList(aSearchType);
			mMarkerController.HideMarkers(results);
		}

		// balloon control
		private void HideProperties()
		{
			if (mSelectedResult != null)
			{
				mSelectedResult.HideProperties();
			}
		}
		private void UpdateProperties()
		{
			if (mSelectedResult != null)
			{
				mSelectedResult.DisplayProperties();
			}
			else
			{
				HideProperties();
			}
		}

		private void ShowTopResults()
		{
			StopAllSearches();
			FindViewType = FindViewType_t.eTop;
			StartSearchWithString();
		}

		//  cache creation
		//
		private unsafe void HandleCacheCreateStarting(Object aSender, DoWorkEventArgs aArgs)
		{
			BackgroundWorker backgroundWorker = aSender as BackgroundWorker;

			// stop if we've been asked
			//
			if (backgroundWorker.CancellationPending)
			{
				aArgs.Cancel = true;
			}
			else
			{
				// save the old cache off
				//
				if (mDataCache != null)
				{
					// This runs on the worker thread and writes mDataCache directly, so
					// TypeIsSupported on the UI thread sees null until the worker completes.
					mDataCache.Save();
				}

				// clear the old cache
				//
				mDataCache = null;

				// pull the current product from the device
				if (Module1.IsSelectionValid(Module1.GetMapDisplayCollection().ProductSelection()))
				{
					UInt32 productId = Module1.GetProductField156(Module1.GetMapDisplayCollection().CurrentProduct());
					aArgs.Result = ProductDataCacheFactory_t.CreateProductDataCache(productId, backgroundWorker);
					// A cancel requested while the factory was running throws away its result,
					// even when the factory returned one.
					aArgs.Cancel = backgroundWorker.CancellationPending;
				}
				else
				{
					aArgs.Cancel = true;
				}
				
			}
		}
		/* Handler for the worker thread being finished. There are 
		 * three different ways this worker thread could have exited:
		 *  -	un-handled exception
		 *  -	cancelled
		 *  -	finished
		*/  
		private void HandleCacheCreateComplete(Object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			FindController_t controller = this;

			// worker thread was cancelled, clear out the cache
			//
			if (aArgs.Cancelled || aArgs.Error != null || aArgs.Result == null)
			{
				// A cancelled run leaves no cache, so only the always-supported items pass
				// TypeIsSupported. A run that threw or produced no cache is treated the same.
				controller.mDataCache = null;
			}
			else
			{
				// so did it complete successfully, grab the result...
				//
				controller.mDataCache = (ProductDataCache_t)aArgs.Result;

				controller.ConfigureAllowedFindTypes(
					controller.mDataCache.PointFeatures,
					controller.mDataCache.AreaFeatures);
			}

			// A rebuild asked for while the worker was busy waits in mHasPendingTask and starts
			// here, one build at a time.
			if (controller.mHasPendingTask)
			{
				mHasPendingTask = false;
				StartCacheWorker();
			}
		}

		private void HandleAutoCompleteCitySearchRequest(AutoCompleteSearchRequestArgs_t aArgs)
		{
			//  Always clear any previous results
			//
			mCityList.Clear();

			if (string.IsNullOrEmpty(aArgs.InputText))
			{
				// an empty input has no matches
				//
				return;
			}

			// this is a del with a very HIGH overhead to call, so 
			// grab a number of extra items and manage tying them off
			// in the UI
			//
			const int cExtraPlaces = 4;
			// Example: a request for 6 items asks the finder for 10.
			int adjustedNumPlaces = aArgs.NumItems + cExtraPlaces;
			mCityFinder.CityMatchList(aArgs.InputText, adjustedNumPlaces, mCityList);
		}

		private void HandleAutoCompleteCityItemRequest(AutoCompleteItemRequestArgs_t aArgs)
		{
			int refId = aArgs.ItemId;
			// The item index can be stale if the list was cleared by a newer search request.
			if (mCityList == null || refId >= mCityList.Count)
			{
				return;
			}
			aArgs.MatchText = mCityList[refId];
		}


		// event handlers for the automotive control
		//
		private void HandleNeedToConfigureAllowedFindTypes(object aSender, EventArgs aArgs)
		{
			// The notification can come from another thread; it is posted to the UI thread so the
			// SupportedTypesChanged handlers run there.
			if(Module1.GetApplication().MainWindowHandle.InvokeRequired)
			{
				Module1.GetApplication().MainWindowHandle.BeginInvoke(new EventHandler(HandleNeedToConfigureAllowedFindTypes));
			}
			else
			{

				List<uint> pointFeatures = new List<uint>();
				List<uint> areaFeatures = new List<uint>();
				pointFeatures.Add(202);
				ConfigureAllowedFindTypes(pointFeatures, areaFeatures);
			}
		}
		
		//  find view events
		//
		private void HandleTopResultsRequested(object sender, EventArgs e)
		{
			ShowTopResults();
		}

        private void HandleDetailedSearchRequested(object sender, SearchFiltersChangedEventArgs_t e)
        {
            StopAllSearches();
            FindViewType = FindViewType_t.eDetailed;
			SetDetailedSearchFilter(e.Filter);
			StartSearchWithString();
        }


		private void HandleMoreResultsRequested(object sender, SearchTypeEventArgs_t e)
		{
			// short circuit if the find type is already on the top
			//
			if (mTopSearchFilters.ContainsKey(e.SearchType) == false)
			{
				return;
			}

			StopAllSearches();
			FindViewType = FindViewType_t.eDetailed;
			SetDetailedSearchFilter(mTopSearchFilters[e.SearchType]);
			StartSearchWithString();
		}
	
		private void HandleOptionsRequested(object sender, EventArgs e)
		{
			StopAllSearches();
			FindViewType = FindViewType_t.eOptions;
		}


		private void HandleSearchTextChanged(object sender, SearchTextChangedEventArgs_t e)
		{
			this.SearchText = e.SearchText;
		}

		private void HandleStopSearch(object sender, EventArgs e)
		{
			StopAllSearches();
		}

		private void HandleRefreshSearch(object sender, EventArgs e)
		{
			RefreshSearch();
		}

		private void HandleSearchTypeToggled(object sender, SearchTypeEventArgs_t e)
		{
			if (mTopSearchFilters.ContainsKey(e.SearchType))
			{
				// The type's native search is stopped before its filter and markers are removed.
				StopSearchForType(e.SearchType);
				RemoveTopSearchFilter(e.SearchType);
			}
			else
			{
				AddTopSearchFilter(new FindFilter_t(e.SearchType));
				StartSearchWithString();
			}
		}


		//  result delegates
		//
		private void HandleSelectedResultChanged(object sender, SelectedResultChangedEventArgs_t e)
		{
			this.SelectedResult = e.Result;
		}

		private void HandleHardSelect(object sender, EventArgs e)
		{
			if (mSelectedResult != null)
			{
				ShowOnMap();
			}
		}

		private void HandleCreateWaypoints(object sender, EventArgs e)
		{
			CreateWaypointsAndUpdateSelection();
		}

		private void HandleCreateRouteFromTrail(object sender, EventArgs e)
		{
			CreateRouteFromNamedTrail();
		}

		private void HandleAddTrailToRoute(object sender, EventArgs e)
		{
			AddNamedTrailToSelectedRoute();
		}

		private void HandleShowOnMap(object sender, EventArgs e)
		{
			ShowOnMap();
		}

		private void HandlePrintSelected(object sender, EventArgs e)
		{
			PrintSelected();
		}

		private void HandleAddResultsToSelectedRoute(object sender, EventArgs e)
		{
			AddResultsToSelectedRoute();
		}

		private void HandleCreateRouteFromResult(object sender, EventArgs e)
		{
			CreateRouteFromResult();
		}

		//  Disposal
		//
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// The nested finally blocks make sure every native holder gets its Dispose call
				// even if an earlier one throws. The order is database, search center, listener,
				// manager, observer.
				try
				{
					mSearchDatabase.Dispose();
				}
				finally
				{
					try
					{
						mSearchCenter.Dispose();
					}
					finally
					{
						try
						{
							mFindManagerListener.Dispose();
						}
						finally
						{
							try
							{
								mFindManager.Dispose();
							}
							finally
							{
								mObserver.Dispose();
							}
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
