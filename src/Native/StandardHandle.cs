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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(OverlayInfoVector* aPtr)
		{
			OverlayInfoVector* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseManagedResources()
		{
			Reset((OverlayInfoVector*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			Reset((OverlayInfoVector*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe OverlayInfoVector* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe OverlayInfoVector* op_PointerDereference(StandardHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
