using System;

namespace Native
{
	internal partial class NativeRectHandle : IDisposable
	{
		/// <summary>
		/// Set to -1 once in the static constructor, so it is never null and can be told apart from
		/// a null pointer.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;
		private unsafe gdi.Rect_t* mPtr;

		static unsafe NativeRectHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		~NativeRectHandle()
		{
			// The finalizer runs a separate finalize path rather than the dispose path.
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
			// Once disposed explicitly, the finalizer is suppressed so the handle is not released
			// twice.
			GC.SuppressFinalize(this);
		}

		public unsafe NativeRectHandle()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			this.Reset(null);
		}

		public unsafe NativeRectHandle(gdi.Rect_t* p)
		{
			mPtr = p;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gdi.Rect_t* aPtr)
		{
			gdi.Rect_t* lOld = mPtr;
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
			Reset((gdi.Rect_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeHandle()
		{
			Reset((gdi.Rect_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe gdi.Rect_t* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe gdi.Rect_t* op_PointerDereference(NativeRectHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
