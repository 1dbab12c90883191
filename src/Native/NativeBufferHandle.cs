using System;
using System.Runtime.InteropServices;

namespace Native {

	internal partial class NativeBufferHandle : IDisposable {

		private static unsafe void* mcFinalizedPtr;

		private unsafe bc.MapProductMenuObserverNative* mPtr;

		/// <summary>
		/// The handle starts out holding a null native pointer until it is reset.
		/// </summary>
		public unsafe NativeBufferHandle() {
			mPtr = (bc.MapProductMenuObserverNative*)0;
		}

		static unsafe NativeBufferHandle() {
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
		public unsafe void Reset(bc.MapProductMenuObserverNative* aPtr)
		{
			bc.MapProductMenuObserverNative* lOld = mPtr;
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
			Reset((bc.MapProductMenuObserverNative*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Reset((bc.MapProductMenuObserverNative*)mcFinalizedPtr);
		}
	}

}
