namespace Native {
	using System;
	using gdx;
	using Globals;

	partial class NativeTransferHandle : IDisposable {
		/// <summary>
		/// Set to -1 in the static constructor, a value distinct from the null that marks an empty
		/// handle.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.NonsyncTransfer_t* mPtr;

		/// <summary>
		/// An explicit Dispose runs Destruct, while the finalizer path runs FinalDestruct instead.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				Destruct();
			}
			else {
				FinalDestruct();
			}
		}
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		static unsafe NativeTransferHandle() {
			mcFinalizedPtr = (void*)-1;
		}
		public unsafe NativeTransferHandle() {
			mPtr = null;
		}
		/// <summary>
		/// Calling Reset with null empties the handle.
		/// </summary>
		public unsafe void Reset() {
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.NonsyncTransfer_t* aPtr)
		{
			bc.NonsyncTransfer_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void Destruct()
		{
			Reset((bc.NonsyncTransfer_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalDestruct()
		{
			Reset((bc.NonsyncTransfer_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe bc.NonsyncTransfer_t* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe bc.NonsyncTransfer_t* op_PointerDereference(NativeTransferHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
