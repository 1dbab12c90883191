using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The find controller's own state changes: which results view shows, the selected result,
	/// the search text, the result lists per search type, and the product data cache, which is
	/// built again for each new map product.
	/// </summary>
	internal partial class FindController_t
	{
		/// <summary>
		/// The results of a search type, made (empty and dirty) on first use.
		/// </summary>
		private FindResults_t GetResultList(SearchType_t aSearchType)
		{
			FindResults_t lResults;
			if (!mResultCache.TryGetValue(aSearchType, out lResults))
			{
				lResults = new FindResults_t(aSearchType);
				mResultCache.Add(aSearchType, lResults);
			}
			return lResults;
		}

		/// <summary>
		/// Every result list needs searching again.
		/// </summary>
		private void MarkAllDirty()
		{
			foreach (FindResults_t lResults in mResultCache.Values)
			{
				lResults.IsDirty = true;
			}
		}

		/// <summary>
		/// Shows another results view; the one left is remembered (RefreshSearch goes back to it).
		/// </summary>
		private void SetFindViewType(FindViewType_t aViewType)
		{
			if (mViewType == aViewType)
			{
				return;
			}
			mPreviousViewType = mViewType;
			mViewType = aViewType;
			EventHandler lHandler = ResultsViewTypeChanged;
			if (lHandler != null)
			{
				lHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Selects another result: the balloon of the old one goes, the new one's shows.
		/// </summary>
		private void SetSelectedResult(FindResult_t aResult)
		{
			if (ReferenceEquals(mSelectedResult, aResult))
			{
				return;
			}
			HideProperties();
			mSelectedResult = aResult;
			UpdateProperties();
			OnSelectedResultChanged(EventArgs.Empty);
		}

		private void OnSearchTextChanged(EventArgs e)
		{
			EventHandler lHandler = SearchTextChanged;
			if (lHandler != null)
			{
				lHandler(this, e);
			}
		}

		/// <summary>
		/// Builds the product data cache of the current map product on the worker; a build asked
		/// for while one runs waits for it (mHasPendingTask, HandleCacheCreateComplete).
		/// </summary>
		private void StartCacheWorker()
		{
			if (mCreateCacheWorker.IsBusy)
			{
				mHasPendingTask = true;
				return;
			}
			mCreateCacheWorker.RunWorkerAsync();
		}

		/// <summary>
		/// The map product changed: the searches and results belong to the old product, and so
		/// does the product data cache, which is built again.
		/// </summary>
		public void MapProductChanged()
		{
			StopAllSearches();
			MarkAllDirty();
			StartCacheWorker();
		}
	}
}
