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
	}
}
