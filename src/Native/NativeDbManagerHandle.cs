using System;
using cli;
using sql;

namespace Native
{
	internal partial class NativeDbManagerHandle : IDisposable
	{
		static readonly unsafe void* mcFinalizedPtr = ((DBManager_t*)(-1));
		unsafe DBManager_t* mPtr;

		/// <summary>
		/// Takes ownership from the other handle; afterwards the other handle holds a null pointer.
		/// </summary>
		public unsafe NativeDbManagerHandle ( NativeDbManagerHandle rhs )
		{
			mPtr = rhs.Release ();
		}

		public unsafe NativeDbManagerHandle ( DBManager_t* p )
		{
			mPtr = p;
		}

		/// <summary>
		/// Hands ownership to the caller and nulls the field, so this handle no longer holds the
		/// object.
		/// </summary>
		public unsafe DBManager_t* Release()
		{
			DBManager_t* ptr;
			DBManager_t* ptr2 = mPtr;
			mPtr = ((DBManager_t*)0);
			ptr = ptr2;
			return ptr;
		}

		/// <summary>
		/// A manual dispose destroys the pointer. Finalization goes through a separate path,
		/// because other managed objects may already be gone at that point.
		/// </summary>
		protected virtual void Dispose ( bool aManual )
		{
			if ( aManual )
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose ( true );
			System.GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(DBManager_t* aPtr)
		{
			DBManager_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyPointer()
		{
			Reset((DBManager_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void FinalizePointer()
		{
			Reset((DBManager_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe DBManager_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
