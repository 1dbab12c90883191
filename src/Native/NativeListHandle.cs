using System;
using System.Runtime.InteropServices;

namespace Native {

	internal partial class NativeListHandle : IDisposable {

		private static unsafe void* mcFinalizedPtr;

		private unsafe bc.MapProductMenuListingNative* mPtr;

		/// <summary>
		/// The handle starts out holding a null native pointer until it is reset.
		/// </summary>
		public unsafe NativeListHandle() {
			mPtr = (bc.MapProductMenuListingNative*)0;
		}

		static unsafe NativeListHandle() {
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
			Reset(0);
		}

	}

}
