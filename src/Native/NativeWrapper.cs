namespace Native
{
	using System;

	/// <summary>
	/// Disposable holder of a native tide statistics pointer
	/// </summary>
	internal unsafe partial class NativeWrapper : System.IDisposable
	{
		private static void* mcFinalizedPtr;

		private cel.TideStats_t* mPtr;

		static NativeWrapper()
		{
			// A sentinel pointer value of -1, distinct from null, which never refers to a valid
			// object.
			mcFinalizedPtr = (void*)(-1);
		}

		public NativeWrapper()
		{
			this.mPtr = null;
		}

		/// <summary>
		/// true comes from Dispose() and releases managed state; false is the finalizer path and
		/// releases native state.
		/// </summary>
		protected virtual void Dispose(bool a)
		{
			if (a)
			{
				this.ReleaseManagedState();
			}
			else
			{
				this.ReleaseNativeState();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization so the native release path does not run again after an
			// explicit Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
