using System;

using Native;

namespace Native
{
	unsafe internal partial class NativeSyncHandle : IDisposable
	{
		/// <summary>
		/// Shared sentinel, separate from null, available to mark a finalized pointer.
		/// </summary>
		private static void * mcFinalizedPtr = (void *)(-1);

		private bc.SyncTransfer_t* mPtr;

		/// <summary>
		/// Starts empty, with no transfer attached.
		/// </summary>
		public NativeSyncHandle() :
			base()
		{
			this.mPtr = null;
		}

		protected virtual void Dispose(bool disposing)
		{
			// An explicit Dispose releases managed state, while the finalizer releases the native
			// transfer.
			if(disposing)
			{
				ReleaseManagedResources();
			}
			else
			{
				ReleaseNativeResources();
			}
		}

		/// <summary>
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeSyncHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		
		/// <summary>
		/// Drops the held transfer by resetting to null.
		/// </summary>
		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.SyncTransfer_t* aPtr)
		{
			bc.SyncTransfer_t* lOld = mPtr;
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
			Reset((bc.SyncTransfer_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			Reset((bc.SyncTransfer_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe bc.SyncTransfer_t* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe bc.SyncTransfer_t* op_PointerDereference(NativeSyncHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
