using System;
using System.Runtime.InteropServices;

namespace Native
{
	internal partial class DeviceIdentifier : IDisposable
	{
		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe NativeStd.NativeString* mPtr;

		/// <summary>
		/// True means an explicit Dispose and takes the managed path. False means the finalizer and
		/// takes the unmanaged path only.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				DisposeUnmanaged();
			}
		}

		/// <summary>
		/// Finalization is suppressed because Dispose(true) has already done the cleanup.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe DeviceIdentifier(NativeStd.NativeString* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		public unsafe DeviceIdentifier()
		{
			mPtr = null;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativeStd.NativeString* aPtr)
		{
			NativeStd.NativeString* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				// The held std::wstring's destructor frees its buffer first.
				Module1.TidyNativeString(lOld);
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DisposeManaged()
		{
			Reset((NativeStd.NativeString*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			Reset((NativeStd.NativeString*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer; null when the handle is empty.
		/// </summary>
		public unsafe NativeStd.NativeString* Get()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe NativeStd.NativeString* op_PointerDereference(DeviceIdentifier aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
