using System;
using NativeStd;

namespace Native
{
	//================================================================
	internal unsafe partial class NativeHandleOwner2 : IDisposable
	{
		//--------------------------------------------------------------
		private static void* mcFinalizedPtr;
		private NativeHandle* mPtr;

		//--------------------------------------------------------------
		static NativeHandleOwner2()
		{
			// Pointer value -1 marks a handle already finalized, distinct from null.
			mcFinalizedPtr = new IntPtr(-1).ToPointer();
		}

		//--------------------------------------------------------------
		public NativeHandleOwner2(NativeHandle* aPointer)
		{
			mPtr = aPointer;
		}

		//--------------------------------------------------------------
		~NativeHandleOwner2()
		{
			// Finalizer path: runs FinalizeHandle instead of DestroyHandle.
			Dispose(false);
		}

		//--------------------------------------------------------------
		protected virtual void Dispose(
			bool aDisposing)
		{
			if (aDisposing)
			{
				DestroyHandle();
			}
			else
			{
				FinalizeHandle();
			}
		}

		//--------------------------------------------------------------
		public void Dispose()
		{
			Dispose(true);
			// Explicit disposal already released the handle, so the finalizer is suppressed.
			GC.SuppressFinalize(this);
		}
	} // class NativeHandleOwner2
} // namespace Native
