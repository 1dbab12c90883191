using System;
using jnx;

namespace Native
{
	internal partial class FileHandle : IDisposable
	{
		/// <summary>
		/// Disposing releases managed resources; the finalizer path releases only unmanaged ones.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManagedResources();
			}
			else
			{
				this.ReleaseUnmanagedResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe FileHandle()
		{
			FileHandle.mcFinalizedPtr = (void*)(-1);
		}

		/// <summary>
		/// A new handle starts empty and owns nothing until it is given a file pointer.
		/// </summary>
		public unsafe FileHandle()
		{
			this.mPtr = null;
		}

		/// <summary>
		/// Sends a null pointer to the overload that takes a pointer.
		/// </summary>
		public unsafe void Reset()
		{
			this.Reset(null);
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe File_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(File_t* aPtr)
		{
			File_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseManagedResources()
		{
			Reset((File_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			Reset((File_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe File_t* op_PointerDereference(FileHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
