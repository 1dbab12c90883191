namespace Native
{
	/// <summary>
	///		Class to wrap an icon handle.
	/// </summary>
	internal partial class myHandle : System.IDisposable
	{
		private System.Drawing.Icon mHandle;

		/// <summary>
		///		Constructor.
		/// </summary>
		public myHandle(System.Drawing.Icon aHandle)
		{
			mHandle = aHandle;
		}

		/// <summary>
		///		Fetch the wrapped HANDLE.
		/// </summary>
		public System.Drawing.Icon Get()
		{
			System.Drawing.Icon res;
			res = mHandle;
			return res;
		}

		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Any finalizer is skipped, so cleanup does not run a second time.
			System.GC.SuppressFinalize(this);
		}

		#region Alternative interface
		public myHandle()
		{
		}

		public void Reset(System.Drawing.Icon aHandle)
		{
			System.IDisposable tmp;
			// The old icon is disposed only when it is replaced by a different one. Passing the
			// same icon keeps it alive; passing null disposes it and leaves the wrapper empty.
			if ((mHandle != aHandle) && (mHandle != null))
			{
				tmp = mHandle;
				tmp.Dispose();
				tmp = null;
			}
			mHandle = aHandle;
		}
		#endregion

		/// <summary>
		/// Explicit dispose: disposes the held object and leaves the holder empty.
		/// </summary>
		private void Destroy()
		{
			Reset((System.Drawing.Icon)null);
		}

		/// <summary>
		/// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
		/// </summary>
		private void ReleaseUnmanaged()
		{
			mHandle = null;
		}
	}
}
