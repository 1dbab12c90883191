using System;
using System.Runtime.InteropServices;

namespace Native {

	internal partial class SelectionObserverHandle : IDisposable {

		private static unsafe void* mcFinalizedPtr;

		private unsafe bc.MapProductObserverNative* mPtr;

		/// <summary>
		/// The handle starts out holding a null native pointer until it is reset.
		/// </summary>
		public unsafe SelectionObserverHandle() {
			mPtr = (bc.MapProductObserverNative*)0;
		}

		static unsafe SelectionObserverHandle() {
			mcFinalizedPtr = (void*)-1;
		}

		/// <summary>
		/// An explicit dispose destroys the native object. The finalizer path calls FinalizeNative
		/// instead.
		/// </summary>
		protected virtual void Dispose([In] [MarshalAs(UnmanagedType.U1)] bool aDisposing) {
			if(aDisposing) {
				Destroy();
				return;
			}

			FinalizeNative();
		}

		public void Dispose() {
      		Dispose(true);
      		System.GC.SuppressFinalize(this);
   		}

   	public unsafe void Reset() {
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.MapProductObserverNative* aPtr)
		{
			bc.MapProductObserverNative* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void Destroy()
		{
			Reset((bc.MapProductObserverNative*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Reset((bc.MapProductObserverNative*)mcFinalizedPtr);
		}
	}

}
