using System;
using System.Runtime.InteropServices;

namespace Native
{
	internal partial class NativeHandle4 : IDisposable
	{
		/// <summary>
		/// Sets a sentinel of all bits set, distinct from null, that marks a pointer as already
		/// finalized.
		/// </summary>
		static NativeHandle4()
		{
			unsafe
			{
				mcFinalizedPtr = (void*)(-1);
			}
		}

		public unsafe NativeHandle4(NativeStd.NativeObject* p)
		{
			mPtr = p;
		}

		/// <summary>
		/// Explicit disposal destroys the native object; finalizer-driven disposal only gives up
		/// ownership without destroying it.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestructNative();
			}
			else
			{
				DisownNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private static unsafe void* mcFinalizedPtr;
		private unsafe NativeStd.NativeObject* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativeStd.NativeObject* aPtr)
		{
			NativeStd.NativeObject* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestructNative()
		{
			Reset((NativeStd.NativeObject*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DisownNative()
		{
			Reset((NativeStd.NativeObject*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe NativeStd.NativeObject* op_PointerDereference(NativeHandle4 aHandle)
		{
			return aHandle.mPtr;
		}
	}

	internal partial class UniqueDeviceIdHandle : IDisposable
	{
		/// <summary>
		/// Same all-bits-set sentinel as NativeHandle4, marking a finalized pointer.
		/// </summary>
		static UniqueDeviceIdHandle()
		{
			unsafe
			{
				mcFinalizedPtr = (void*)(-1);
			}
		}

		public unsafe UniqueDeviceIdHandle(Windows2.UniqueDeviceId_t* p)
		{
			mPtr = p;
		}

		/// <summary>
		/// Destroys the native id on Dispose; from the finalizer it only disowns it.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestructNative();
			}
			else
			{
				DisownNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private static unsafe void* mcFinalizedPtr;
		private unsafe Windows2.UniqueDeviceId_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(Windows2.UniqueDeviceId_t* aPtr)
		{
			Windows2.UniqueDeviceId_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestructNative()
		{
			Reset((Windows2.UniqueDeviceId_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DisownNative()
		{
			Reset((Windows2.UniqueDeviceId_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe Windows2.UniqueDeviceId_t* op_PointerDereference(UniqueDeviceIdHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
