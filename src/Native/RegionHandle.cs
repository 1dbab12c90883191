using System;

namespace Native
{
	unsafe internal partial class RegionHandle : IDisposable
	{
		public RegionHandle()
		{
			mPtr = null;
		}
	
		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Explicit disposal runs OnDispose, while the finalizer path runs OnFinalize instead.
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

		~RegionHandle()
		{
			Dispose(false);
		}

		private static void* mcFinalizedPtr;
		
		static RegionHandle()
		{
			// -1 serves as a sentinel pointer value, never a real region address.
			mcFinalizedPtr = (void*) -1;
		}
		
		public RegionHandle(geo.Region_t* p)
		{
			mPtr = p;
		}
	
		private geo.Region_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(geo.Region_t* aPtr)
		{
			geo.Region_t* lOld = mPtr;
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
			Reset((geo.Region_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((geo.Region_t*)mcFinalizedPtr);
		}
	}
}
