using System;
using System.Runtime.InteropServices;

namespace Native
{
	internal partial class NativeClientHandle : IDisposable
	{
		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe bsm.BaseStationClient_t* mPtr;

		/// <summary>
		/// True takes the managed path (explicit Dispose). False takes the unmanaged path
		/// (finalizer).
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Holds null until a client is assigned.
		/// </summary>
		public unsafe NativeClientHandle()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}
