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
	}
}
