using System;

using Native;

namespace Native
{
	unsafe internal partial class NativeObserverHandle : IDisposable
	{
		/// <summary>
		/// Shared sentinel, separate from null, available to mark a finalized pointer.
		/// </summary>
		private static void * mcFinalizedPtr = (void *)(-1);

		private bc.UserDataObserver_t* mPtr;

		/// <summary>
		/// Starts empty, with no observer attached.
		/// </summary>
		public NativeObserverHandle() :
			base()
		{
			this.mPtr = null;
		}

		protected virtual void Dispose(bool disposing)
		{
			// An explicit Dispose releases managed state, while the finalizer releases the native
			// observer.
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
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeObserverHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
		
		/// <summary>
		/// Drops the held observer by resetting to null.
		/// </summary>
		public void Reset()
		{
			Reset(null);
		}
	}
}
