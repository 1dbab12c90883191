using System;
using NativeStd;

namespace Native
{
	internal partial class StandardHandle : IDisposable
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

		static unsafe StandardHandle()
		{
			StandardHandle.mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// A new handle starts empty and owns nothing until it is given a pointer.
		/// </summary>
		public unsafe StandardHandle()
		{
			this.mPtr = null;
		}

		/// <summary>
		/// Sends a null pointer to the overload that takes a pointer.
		/// </summary>
		public unsafe void Reset()
		{
			this.Reset(null);
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe OverlayInfoVector* mPtr;
	}
}
