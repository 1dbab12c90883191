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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.PrintCanvasMapImage_t* aPtr)
		{
			bc.PrintCanvasMapImage_t* lOld = mPtr;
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
			Reset((bc.PrintCanvasMapImage_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeHandle()
		{
			Reset((bc.PrintCanvasMapImage_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe bc.PrintCanvasMapImage_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
