namespace Native
{
	using System;

	internal unsafe partial class NativeDatumHandle : IDisposable
	{
		private geo.UserDatum_t* mPtr;

		protected virtual void Dispose(bool disposing)
		{
			// Managed and unmanaged releases are exclusive: disposing skips the unmanaged path.
			if (disposing)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}

		private static void* mcFinalizedPtr;

		static NativeDatumHandle()
		{
			// A pointer of all ones serves as a marker distinct from null.
			mcFinalizedPtr = new IntPtr(-1).ToPointer();
		}

		public NativeDatumHandle()
		{
			mPtr = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
