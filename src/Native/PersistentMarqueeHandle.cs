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
	}
}
