using System;
using System.Runtime.InteropServices;

using Native;

namespace Native
{
	unsafe internal partial class NativeBcdHandle : IDisposable
	{
		private static void * mcFinalizedPtr = (void *)(-1);

		private NativeStd.NativeRecord* mPtr;

		/// <summary>
		/// An explicit Dispose releases managed state, while the finalizer releases the native
		/// record.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				ReleaseManagedResources();
			}
			else
			{
				ReleaseNativeResources();
			}
		}

		/// <summary>
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeBcdHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		
		/// <summary>
		/// Drops the held record by resetting to null.
		/// </summary>
		public void Reset()
		{
			Reset(null);
		}
		
		public NativeBcdHandle() :
			base()
		{
			this.mPtr = null;
		}

		public NativeBcdHandle(NativeStd.NativeRecord* p) :
			base()
		{
			this.mPtr = p;
		}

		/// <summary>
		/// Hands ownership to the caller and leaves this handle empty, so it no longer frees the
		/// record.
		/// </summary>
		public NativeStd.NativeRecord* Release()
		{
			NativeStd.NativeRecord* result;
			NativeStd.NativeRecord* copyPtr = mPtr;
			mPtr = null;
			result = copyPtr;
			return result;
		}
		
		/// <summary>
		/// Marshalled as a single byte. Returns true when no record is held.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		public bool op_LogicalNot()
		{
			bool result = (mPtr == null);
			return result;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativeStd.NativeRecord* aPtr)
		{
			NativeStd.NativeRecord* lOld = mPtr;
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
			Reset((NativeStd.NativeRecord*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			Reset((NativeStd.NativeRecord*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe NativeStd.NativeRecord* op_MemberSelection()
		{
			return mPtr;
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe NativeStd.NativeRecord* op_PointerDereference(NativeBcdHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
