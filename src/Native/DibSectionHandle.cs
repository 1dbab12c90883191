using System;
using gdi;

namespace Native
{
	internal partial class DibSectionHandle : IDisposable
	{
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

		static unsafe DibSectionHandle()
		{
			DibSectionHandle.mcFinalizedPtr = (void*)(-1);
		}

		public unsafe DibSectionHandle(DibSection_t* p)
		{
			this.mPtr = p;
		}

		/// <summary>
		/// Clears the handle through the overload that takes a pointer.
		/// </summary>
		public unsafe void Reset()
		{
			this.Reset(null);
		}

		/// <summary>
		/// Takes ownership from rhs; rhs gives up its pointer when Release is called.
		/// </summary>
		public unsafe DibSectionHandle(ReleasableHandle rhs)
		{
			this.mPtr = (DibSection_t*)rhs.Release();
		}

		/// <summary>
		/// Hands ownership to the caller and leaves this handle null, so it will not free the
		/// pointer again.
		/// </summary>
		public unsafe DibSection_t* Release()
		{
			DibSection_t* result;
			DibSection_t* ptr = this.mPtr;
			this.mPtr = null;
			result = ptr;
			return result;
		}

		/// <summary>
		/// Moves the pointer out of rhs instead of sharing it, so only one handle ever owns it.
		/// </summary>
		public unsafe DibSectionHandle(DibSectionHandle rhs)
		{
			this.mPtr = rhs.Release();
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe DibSection_t* mPtr;

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(DibSection_t* aPtr)
		{
			DibSection_t* lOld = mPtr;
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
			Reset((DibSection_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseUnmanagedResources()
		{
			Reset((DibSection_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe DibSection_t* op_PointerDereference(DibSectionHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
