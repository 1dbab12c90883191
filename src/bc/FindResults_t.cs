/*
 * Holds the results of one search type in a list. Insert keeps it sorted by FindResult_t's
 * CompareTo, and Append extends it at its end; both give each result a one-based ResultRank equal
 * to its place. The list owns its results: Clear and Dispose dispose them, and Insert disposes a
 * duplicate it rejects. IsDirty starts true, and Clear sets it again.
 */
using NativeStd;
using System;
using System.Collections.Generic;

namespace bc
{
	//================================================================
	partial class FindResults_t : IDisposable
	{

		#region Constructor Declarations

		//--------------------------------------------------------------
		public FindResults_t(
			SearchType_t aSearchType)
		{
			mSearchType = aSearchType;
			mIsDirty = true;
			mResults = new List<FindResult_t>();
		}

		//--------------------------------------------------------------
		public void Clear()
		{
			Module1.DisposeAndClearList<FindResult_t>(mResults);
			mIsDirty = true;
		}
		
		//--------------------------------------------------------------
		public int Insert(FindResult_t aResult)
		{
			int iV0, iV1, iV2, iE;
			
			if (aResult == null)
			{
				iE = -1; // InvalidPosition;
			}
			else
			{
				iV0 = 0;
				iV1 = 0;
				iV2 = mResults.Count;
				
				// Fast path: an empty list, or a result ranked after the current last one, goes
				// straight to the end without a binary search.
				if ((iV2 == 0) ||
					(aResult.CompareTo(mResults[iV2 - 1]) > 0))
				{
					iV0 = iV2;
				}
				else
				{
					// A negative BinarySearch result is the bitwise complement of the index of the
					// first larger element; for example, -3 becomes insertion index 2.
					iV0 = mResults.BinarySearch(aResult);
					if (iV0 < 0)
					{
						iV0 = ~iV0;
						if (iV0 > mResults.Count)
						{
							iV0 = mResults.Count;
						}
					}
					else
					{
						// The search result already exists in the list
						((IDisposable)(aResult)).Dispose();
						// An equal result is already held, so the new one was disposed above and
						// the caller gets -1 instead of an index.
						iE = -1; // InvalidPosition;
						return iE;
					}
				}
				
				mResults.Insert(iV0, aResult);
				
				// Every result from the insertion point on moved one place, so their ranks are
				// renumbered; inserting at index 1 among three results re-ranks them 2 to 4.
				for (iV1 = iV0; iV1 != mResults.Count; ++iV1)
				{
					mResults[iV1].ResultRank = iV1 + 1;
				}
				iE = iV0;
			}
			return iE;
		} // Insert()
		
		//--------------------------------------------------------------
		public int Append(FindResult_t aResult)
		{
			int iV0, iE;
			
			if (aResult == null)
			{
				iE = -1; // InvalidPosition;
			}
			else
			{
				iV0 = mResults.Count;
				// No comparison or duplicate check is made; the rank is the new count, so a fourth
				// result gets rank 4.
				aResult.ResultRank = iV0 + 1;
				mResults.Insert(iV0, aResult);
				iE = iV0;
			}
			return iE;
		}

		#endregion Constructor Declarations

		#region Accessor Declarations

		//--------------------------------------------------------------
		public int Count
		{
			get
			{
				int num = mResults.Count;
				return num;
			}
		}
		
		//--------------------------------------------------------------
		public SearchType_t SearchType
		{
			get
			{
				SearchType_t eType = mSearchType;
				return eType;
			}
		}
		
		//--------------------------------------------------------------
		public List<FindResult_t> Results
		{
			get
			{
				// Returns the held list itself, so changes made through it bypass the ranking that
				// Insert and Append keep.
				List<FindResult_t> aResults = mResults;
				return aResults;
			}
		}
		
		//--------------------------------------------------------------
		public bool IsDirty
		{
			get
			{
				bool vDirty = mIsDirty;
				return vDirty;
			}
			set
			{
				if (value != mIsDirty)
				{
					mIsDirty = value;
				}
			}
		}

		#endregion Accessor Declarations

		#region Class Member Declarations

		//--------------------------------------------------------------
		private SearchType_t mSearchType;
		private bool mIsDirty;
		private List<FindResult_t> mResults;

		#endregion Class Member Declarations

		//--------------------------------------------------------------
		/// <summary>
		/// Disposes the results the list holds.
		/// </summary>
		private void DestroyResults()
		{
			Module1.DisposeAndClearList<FindResult_t>(mResults);
		}

		protected virtual void Dispose(
			bool aDisposing)
		{
			if (aDisposing)
				DestroyResults();
		}

		//--------------------------------------------------------------
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	} // class FindResults_t
} // namespace bc
