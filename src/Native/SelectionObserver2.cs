using System;

namespace Native
{
	unsafe partial class SelectionObserver2 : IDisposable
	{
		static void* mcFinalizedPtr;
		bc.NativeObject* mPtr;

		static SelectionObserver2()
		{
			// Holds the all-ones address, a marker distinct from null.
			mcFinalizedPtr = new IntPtr(-1).ToPointer();
		}

		public SelectionObserver2()
		{
			mPtr = null;
		}

		~SelectionObserver2()
		{
			Dispose(false);
		}

		public void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Only an explicit Dispose runs managed cleanup. The finalizer path only releases native
		/// state, since other managed objects may already be finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
			else
			{
				ReleaseNative();
			}
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.NativeObject* aPtr)
		{
			bc.NativeObject* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			Reset((bc.NativeObject*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNative()
		{
			Reset((bc.NativeObject*)mcFinalizedPtr);
		}
	}
}
