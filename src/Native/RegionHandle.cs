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
	}
}
