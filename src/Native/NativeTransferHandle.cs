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
	}
}
