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

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativeHandle* aPtr)
		{
			NativeHandle* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyHandle()
		{
			Reset((NativeHandle*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizeHandle()
		{
			Reset((NativeHandle*)mcFinalizedPtr);
		}
	} // class NativeHandleOwner2
} // namespace Native
