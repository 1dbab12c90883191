using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Helper class to automatically manage the ImportData_t. Removes the opportunity for memory leaks.
	/// </summary>
	unsafe internal partial class ImportWorkerData_t : IDisposable
	{
		/// <summary>
		/// Owned by this object and disposed with it.
		/// </summary>
		public readonly Native.ImportDataHandle mImportData;

		/// <summary>
		/// Releases the managed part: the worker data owns nothing besides its import data.
		/// </summary>
		private void DestroyManaged()
		{
			// The import data is released by Dispose itself; nothing else is owned.
		}

		/// <summary>
		/// A finalizer call does nothing here, because the native data may depend on objects
		/// already collected.
		/// </summary>
		protected virtual void Dispose([MarshalAs( UnmanagedType.U1 )] bool aIsManaged)
		{
			if( aIsManaged )
			{
				try
				{
					DestroyManaged();
				}
				finally
				{
					// Can't do this in the destructor since the destructor can be called after other data 
					// these items require have been freed.
					mImportData.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}
}
