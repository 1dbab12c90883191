using System;
using System.Runtime.InteropServices;

namespace Native
{
	/// <summary>
	/// Wraps a pointer to the native import data.
	/// </summary>
	internal partial class ImportDataHandle : IDisposable
	{
		#region Fields

		private static unsafe void* mcFinalizedPtr;

		private unsafe bc.ImportData_t* mPtr;

		#endregion

		#region Construction

		public unsafe ImportDataHandle( bc.ImportData_t* aPointer )
		{
			mPtr = aPointer;
		}

		static unsafe ImportDataHandle()
		{
			// An address of -1 marks a handle whose pointer has already been finalized, distinct
			// from null.
			mcFinalizedPtr = new IntPtr( -1 ).ToPointer();
		}

		#endregion

		#region Methods

		public unsafe void Reset()
		{
			// Passing null releases the current native data without attaching new data.
			Reset( null );
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Managed disposal and finalization take separate paths; only the finalizer path runs
		/// DestroyUnmanaged.
		/// </summary>
		protected virtual void Dispose([MarshalAs( UnmanagedType.U1 )] bool aIsManaged)
		{
			if( aIsManaged )
			{
				DestroyManaged();
			}
			else
			{
				DestroyUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose( true );
			// Dispose has already freed the native data, so the finalizer must not run again.
			GC.SuppressFinalize( this );
		}

		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(bc.ImportData_t* aPtr)
		{
			bc.ImportData_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void DestroyManaged()
		{
			Reset((bc.ImportData_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void DestroyUnmanaged()
		{
			Reset((bc.ImportData_t*)mcFinalizedPtr);
		}
	}
}
