using System;

namespace Native
{
	unsafe internal partial class PersistentMarqueeHandle : IDisposable
	{
		/// <summary>
		/// Explicit disposal runs OnDispose; only an undisposed instance reaches OnFinalize through
		/// the finalizer.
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

		~PersistentMarqueeHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static PersistentMarqueeHandle()
		{
			// The -1 sentinel is kept separate from null, so the two states can be told apart.
			mcFinalizedPtr = (void*) -1;
		}
		
		public PersistentMarqueeHandle()
		{
			mPtr = null;
		}
	
		private bc.PersistentMarqueeImpl_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.PersistentMarqueeImpl_t* aPtr)
		{
			bc.PersistentMarqueeImpl_t* lOld = mPtr;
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
			Reset((bc.PersistentMarqueeImpl_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((bc.PersistentMarqueeImpl_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe bc.PersistentMarqueeImpl_t* Get()
		{
			return mPtr;
		}
	}
}
