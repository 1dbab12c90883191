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
	}
}
