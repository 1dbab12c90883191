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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.PrintCanvasMinimapImage_t* aPtr)
		{
			bc.PrintCanvasMinimapImage_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DisposeHandle()
		{
			Reset((bc.PrintCanvasMinimapImage_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeHandle()
		{
			Reset((bc.PrintCanvasMinimapImage_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe bc.PrintCanvasMinimapImage_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
