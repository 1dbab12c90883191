using System;

namespace Native
{
	internal partial class NativeScaleHandle : IDisposable
	{
		/// <summary>
		/// Set to -1 once, so a finalized handle is not confused with a null pointer.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;
		private unsafe map.Scale_t* mPtr;

		static unsafe NativeScaleHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		~NativeScaleHandle()
		{
			// The finalizer uses the finalize path only.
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
			// Finalization is skipped after an explicit dispose, so the scale is released only
			// once.
			GC.SuppressFinalize(this);
		}

		public unsafe NativeScaleHandle()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			this.Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(map.Scale_t* aPtr)
		{
			map.Scale_t* lOld = mPtr;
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
			Reset((map.Scale_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeHandle()
		{
			Reset((map.Scale_t*)mcFinalizedPtr);
		}
	}
}
