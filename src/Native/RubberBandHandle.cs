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
	}
}
