using System;

namespace Native
{
	internal partial class NativeCanvasMinimapHandle : IDisposable
	{
		/// <summary>
		/// Set to -1 in the static constructor so a finalized handle can be told apart from an
		/// empty one.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.PrintCanvasMinimapImage_t* mPtr;

		static unsafe NativeCanvasMinimapHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		~NativeCanvasMinimapHandle()
		{
			// The finalizer takes the finalize path, not the dispose path.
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
			// Suppressing finalization after an explicit dispose stops the minimap image from
			// being freed twice.
			GC.SuppressFinalize(this);
		}

		public unsafe NativeCanvasMinimapHandle(bc.PrintCanvasMinimapImage_t* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			this.Reset(null);
		}

	}
}
