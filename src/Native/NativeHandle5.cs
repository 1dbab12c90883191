using System;
using NativeStd;

namespace Native
{
	internal partial class NativeHandle5 : global::System.IDisposable
	{
		private static unsafe void* mcFinalizedPtr;

		private unsafe NativePhotoCollection* mPtr;

		public unsafe NativeHandle5(NativePhotoCollection* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// True means an explicit Dispose and releases resources. False comes from finalization and
		/// calls FinalizeNative.
		/// </summary>
		protected virtual void Dispose(bool A_0)
		{
			if (A_0)
			{
				ReleaseResources();
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is suppressed, so cleanup does not run
			// twice.
			GC.SuppressFinalize(this);
		}

		static unsafe NativeHandle5()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe NativePhotoCollection* Dereference(NativeHandle5 aHandle)
		{
			return aHandle.mPtr;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativePhotoCollection* aPtr)
		{
			NativePhotoCollection* lOld = mPtr;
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
			Reset((NativePhotoCollection*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Reset((NativePhotoCollection*)mcFinalizedPtr);
		}
	}
}
