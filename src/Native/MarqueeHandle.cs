using System;

namespace Native
{
	unsafe internal partial class MarqueeHandle : IDisposable
	{
		public MarqueeHandle()
		{
			mPtr = null;
		}
	
		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Dispose() runs OnDispose; the finalizer runs OnFinalize.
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

		~MarqueeHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static MarqueeHandle()
		{
			// -1 serves as a sentinel pointer, distinct from null and from any real address.
			mcFinalizedPtr = (void*) -1;
		}
		
		private bc.MarqueeImpl_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.MarqueeImpl_t* aPtr)
		{
			bc.MarqueeImpl_t* lOld = mPtr;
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
			Reset((bc.MarqueeImpl_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((bc.MarqueeImpl_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe bc.MarqueeImpl_t* Get()
		{
			return mPtr;
		}
	}
}
