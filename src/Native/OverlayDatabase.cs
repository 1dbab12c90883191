using System;
using System.Runtime.InteropServices;

namespace Native
{
	internal partial class OverlayDatabase : IDisposable
	{
		private static unsafe void* mcFinalizedPtr = (void*)(-1);

		private unsafe gdb.Database_t* mPtr;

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

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe OverlayDatabase(gdb.Database_t* p)
		{
			mPtr = p;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Moves ownership out of rhs, which is left holding null.
		/// </summary>
		public unsafe OverlayDatabase(OverlayDatabase rhs)
		{
			mPtr = rhs.Release();
		}

		/// <summary>
		/// Hands the pointer to the caller and clears the field, so this wrapper no longer owns it.
		/// </summary>
		public unsafe gdb.Database_t* Release()
		{
			gdb.Database_t* result;
			gdb.Database_t* mPtr = this.mPtr;
			this.mPtr = null;
			result = mPtr;
			return result;
		}

		/// <summary>
		/// Takes ownership from aPtr, leaving it empty. Returns this so assignments can be chained.
		/// </summary>
		public unsafe OverlayDatabase op_Assign(OverlayDatabase aPtr)
		{
			Reset(aPtr.Release());
			OverlayDatabase result = this;
			return result;
		}

		public unsafe OverlayDatabase()
		{
			mPtr = null;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(gdb.Database_t* aPtr)
		{
			gdb.Database_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DisposeManaged()
		{
			Reset((gdb.Database_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DisposeUnmanaged()
		{
			Reset((gdb.Database_t*)mcFinalizedPtr);
		}
	}
}
