using System;

namespace Native
{
	internal partial class NativeCanvasMapHandle : IDisposable
	{
		/// <summary>
		/// Set to -1 in the static constructor so a finalized handle can be told apart from a null
		/// one.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.PrintCanvasMapImage_t* mPtr;

		static unsafe NativeCanvasMapHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		~NativeCanvasMapHandle()
		{
			// The finalizer uses the finalize path rather than the full dispose path.
			this.Dispose(false);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeHandle();
			}
			else
			{
				FinalizeHandle();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Once disposed explicitly, finalization is skipped so the native image is not
			// released twice.
			GC.SuppressFinalize(this);
		}

		public unsafe NativeCanvasMapHandle(bc.PrintCanvasMapImage_t* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			this.Reset(null);
		}

	}
}
