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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bsm.BaseStationClient_t* aPtr)
		{
			bsm.BaseStationClient_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DisposeManaged()
		{
			Reset((bsm.BaseStationClient_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			Reset((bsm.BaseStationClient_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe bsm.BaseStationClient_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
