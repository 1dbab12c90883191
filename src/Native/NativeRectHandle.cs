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

	}
}
