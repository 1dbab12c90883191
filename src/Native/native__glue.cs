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
	}
}
