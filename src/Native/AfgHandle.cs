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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(GlobalStateUnit* aPtr)
		{
			GlobalStateUnit* lOld = mPtr;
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
			Reset((GlobalStateUnit*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			Reset((GlobalStateUnit*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe GlobalStateUnit* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe GlobalStateUnit* op_PointerDereference(AfgHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
