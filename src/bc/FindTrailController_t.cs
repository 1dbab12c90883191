/*
 * Acts as the single client of the named-trail finder: the finder calls back into it, and it keeps
 * a ranked, sorted list of the trails found and tells the UI through three events. A search runs
 * in this order: StartingNewSearch disposes the old results and raises ResultsChanged, then
 * NewSearchStarting. Each TrailFound inserts one result and raises ResultsChanged. SearchCompleted
 * raises NewSearchCompleted and then ResultsChanged. Only trail callbacks are acted on. Disposal
 * releases the held results first and then the finder holder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using clr;
using fnd;
using geo;
using std;
using occ;
using Globals;

namespace bc {
	internal class FindTrailController_t : Singleton_t<FindTrailController_t>, FinderClientInf_t, IDisposable {
		/// <summary>
		/// An empty result list and no map views yet (Initialize hands them over). The nearest
		/// trail finder that reports to this controller is the find engine's; its holder stays
		/// empty.
		/// </summary>
		private FindTrailController_t() {
			mResults = new List<FindResult_t>();
			mViews = new List<ToolOverlayControl_t>();
			mNearestFinder = new NamedTrailFinderPtr_t();
		}

		/// <summary>
		/// Disposes the results held (their markers go with them).
		/// </summary>
		void _clean_up_() {
			CSharpImports.ClearFindResults(mResults);
			mResults.Clear();
		}

		/// <summary>
		/// Appends the given views to those already held without checking for duplicates, so
		/// calling it twice lists each view twice; the list passed in is not itself kept.
		/// </summary>
		public void Initialize(List<ToolOverlayControl_t> aViews) {
			foreach (ToolOverlayControl_t lView in aViews) {
				mViews.Add(lView);
			}
		}

		public unsafe void CancelSearch() {
			// Resets the finder through the client pointer taken from mNearestFinder; results
			// already listed stay, so callers clear them separately, as the dialog does when
			// hidden.
			CSharpImports.NamedTrailFinder_Reset((NamedTrailFinderClient_t*)mNearestFinder.op_MemberSelection());
		}

		public void ClearResults() {
			// Held results are disposed before the list is emptied, and ResultsChanged is raised
			// even if the list was already empty.
			if (mResults != null) {
				CSharpImports.ClearFindResults(mResults);
				mResults.Clear();
				raise_ResultsChanged();
			}
		}

		public ushort MaxResults {
			get {
				ushort lMax = 45;
				return lMax;
			}
		}

		public List<FindResult_t> Results {
			get {
				// Returns the live list, not a copy, so callers see later insertions and must not
				// use its items after ClearResults disposes them.
				List<FindResult_t> lResults = mResults;
				return lResults;
			}
		}

		public List<ToolOverlayControl_t> MapViews {
			get {
				List<ToolOverlayControl_t> lMapViews = mViews;
				return lMapViews;
			}
		}

		public virtual void InitializationCompleted() {
		}

		/// <summary>
		/// Point, area, geocache and address callbacks do nothing; only trails are collected.
		/// </summary>
		public virtual unsafe void POIFound(PointResult_t* a) {
		}

		public virtual unsafe void AreaFound(AreaResult_t* a) {
		}

		public virtual unsafe void GeocacheFound(GeocacheResult_t* a) {
		}

		public virtual unsafe void AddressFound(StreetResult_t* a) {
		}

		public virtual unsafe void TrailFound(glo.TrailResult_t* aTrailResult) {
			int lInsertAt;
			FindResult_t lItem = null;
			lItem = new TrailResult_t(CSharpImports.new_TrailResult_t(aTrailResult));
			lInsertAt = 0;
			int lIteratorIndex;
			int lCount = mResults.Count;
			// Fast path: an empty list, or an item that orders after the current last one, is
			// appended without a search.
			if (lCount == 0 || lItem.CompareTo(mResults[lCount - 1]) > 0) {
				//Insert at the end
				lInsertAt = lCount;
			}
			else {
				// BinarySearch needs mResults sorted by CompareTo, which holds while items are
				// added only here; a non-negative index means an equal result is already listed,
				// so the new wrapper is disposed and nothing is raised.
				lInsertAt = mResults.BinarySearch(lItem);
				if (lInsertAt < 0) {
					// The complement of a negative result is the index of the first larger
					// element; e.g. with three items and the new one falling between the second
					// and third, the search returns -3 and ~(-3) = 2.
					lInsertAt = ~lInsertAt;
					if (lInsertAt > mResults.Count) {
						lInsertAt = mResults.Count;
					}
				}
				else {
					((IDisposable)lItem).Dispose();
					return;
				}
			}
			mResults.Insert(lInsertAt, lItem);
			// Ranks are 1-based positions, and everything from the insertion point shifts down by
			// one; inserting at index 1 of three results gives ranks 1, 2, 3, 4, with the old
			// second and third now ranked 3 and 4.
			for (lIteratorIndex = lInsertAt; lIteratorIndex < mResults.Count; lIteratorIndex++) {
				mResults[lIteratorIndex].ResultRank = lIteratorIndex + 1;
			}
			// Each accepted trail gets its marker and popup as soon as it arrives, before
			// listeners hear of the change.
			lItem.CreateMarker();
			lItem.Marker.ShowPopup();
			raise_ResultsChanged();
		}

		public virtual unsafe void NewSearchRadius(Semidiff_t* a) {
		}

		public virtual unsafe void NewCenterOfSearch(SearchPosition_t* a) {
		}

		public virtual void StartingNewSearch() {
			ClearResults();
			raise_NewSearchStarting();
		}

		public virtual void SearchCompleted() {
			raise_NewSearchCompleted();
			raise_ResultsChanged();
		}

		public event TrailFindEvent_t NewSearchStarting {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				NewSearchStartingEventProxy += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				NewSearchStartingEventProxy -= value;
			}
		}

		[SpecialName]
		protected void raise_NewSearchStarting() {
			TrailFindEvent_t lNewSearchStarting = null;
			lNewSearchStarting = NewSearchStartingEventProxy;
			if (lNewSearchStarting != null) {
				lNewSearchStarting();
			}
		}

		public event TrailFindEvent_t NewSearchCompleted {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				NewSearchCompletedEventProxy += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				NewSearchCompletedEventProxy -= value;
			}
		}

		[SpecialName]
		protected void raise_NewSearchCompleted() {
			TrailFindEvent_t lNewSearchCompleted = null;
			lNewSearchCompleted = NewSearchCompletedEventProxy;
			if (lNewSearchCompleted != null) {
				lNewSearchCompleted();
			}
		}

		public event TrailFindEvent_t ResultsChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				ResultsChangedEventProxy += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				ResultsChangedEventProxy -= value;
			}
		}

		[SpecialName]
		protected void raise_ResultsChanged() {
			TrailFindEvent_t lResultsChanged = null;
			lResultsChanged = ResultsChangedEventProxy;
			if (lResultsChanged != null) {
				lResultsChanged();
			}
		}

		/// <summary>
		/// The finder holder is disposed even if clearing the results throws; with disposing false
		/// nothing is released here.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					_clean_up_();
				}
				finally {
					((IDisposable)mNearestFinder).Dispose();
				}
			}
		}

        public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		TrailFindEvent_t NewSearchStartingEventProxy;
		TrailFindEvent_t NewSearchCompletedEventProxy;
		TrailFindEvent_t ResultsChangedEventProxy;

		/// <summary>
		/// Sorted by CompareTo, with each ResultRank equal to its index plus one; the results held
		/// here are disposed by ClearResults and by disposal.
		/// </summary>
		protected List<FindResult_t> mResults;
		protected readonly NamedTrailFinderPtr_t mNearestFinder;
		protected List<ToolOverlayControl_t> mViews;
	} // End of FindTrailController_t (class)
} // End of bc (namespace)
