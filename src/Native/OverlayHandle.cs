using System;

namespace Native
{
	unsafe internal partial class OverlayHandle : IDisposable
	{
		/// <summary>
		/// The finalizer goes to OnFinalize, and Dispose() suppresses finalization so that step is
		/// skipped after explicit disposal.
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

		~OverlayHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static OverlayHandle()
		{
			// -1 serves as a sentinel pointer, distinct from null and from real addresses.
			mcFinalizedPtr = (void*) -1;
		}
		
		public OverlayHandle()
		{
			mPtr = null;
		}
	
		public void Reset()
		{
			Reset(null);
		}

		private map.Overlay_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(map.Overlay_t* aPtr)
		{
			map.Overlay_t* lOld = mPtr;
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
			Reset((map.Overlay_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((map.Overlay_t*)mcFinalizedPtr);
		}
	}
}
