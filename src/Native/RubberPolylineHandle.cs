using System;

namespace Native
{
	unsafe internal partial class RubberPolylineHandle : IDisposable
	{
		public RubberPolylineHandle()
		{
			mPtr = null;
		}
	
		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Explicit Dispose runs OnDispose and suppresses the finalizer; otherwise the finalizer
		/// runs OnFinalize.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if	(disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~RubberPolylineHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static RubberPolylineHandle()
		{
			// -1 serves as a sentinel, kept separate from the null used by the default constructor
			// and Reset().
			mcFinalizedPtr = (void*) -1;
		}
		
		private bc.RubberPolylineImpl_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.RubberPolylineImpl_t* aPtr)
		{
			bc.RubberPolylineImpl_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void OnDispose()
		{
			Reset((bc.RubberPolylineImpl_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((bc.RubberPolylineImpl_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe bc.RubberPolylineImpl_t* Get()
		{
			return mPtr;
		}
	}
}
