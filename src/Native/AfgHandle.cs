using System;
using Globals;

namespace Native
{
	internal partial class AfgHandle : IDisposable
	{
		/// <summary>
		/// Disposing releases managed resources; the finalizer path releases only unmanaged ones.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManagedResources();
			}
			else
			{
				this.ReleaseUnmanagedResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Sets the marker that the handle uses to flag a finalized pointer.
		/// </summary>
		static unsafe AfgHandle()
		{
			AfgHandle.mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// The handle takes ownership of p.
		/// </summary>
		public unsafe AfgHandle(GlobalStateUnit* p)
		{
			this.mPtr = p;
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe GlobalStateUnit* mPtr;
	}
}
