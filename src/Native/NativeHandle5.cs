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
	}
}
