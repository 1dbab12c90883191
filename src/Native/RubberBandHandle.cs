using System;

namespace Native
{
	unsafe internal partial class RubberBandHandle : IDisposable
	{
		public RubberBandHandle()
		{
			mPtr = null;
		}
	
		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// OnDispose runs for explicit disposal, and OnFinalize runs only from the finalizer.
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

		~RubberBandHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static RubberBandHandle()
		{
			// -1 serves as a sentinel pointer value, never a valid native address.
			mcFinalizedPtr = (void*) -1;
		}
		
		private bc.RubberBandImpl_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.RubberBandImpl_t* aPtr)
		{
			bc.RubberBandImpl_t* lOld = mPtr;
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
			Reset((bc.RubberBandImpl_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((bc.RubberBandImpl_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe bc.RubberBandImpl_t* Get()
		{
			return mPtr;
		}
	}
}
