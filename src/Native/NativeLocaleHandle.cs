using System;

using Native;

namespace Native
{
	unsafe internal partial class NativeLocaleHandle : IDisposable
	{
		/// <summary>
		/// Shared sentinel, separate from null, available to mark a handle whose pointer has been
		/// finalized.
		/// </summary>
		private static void * mcFinalizedPtr = (void *)(-1);

		private Globals.Locale_t* mPtr;

		/// <summary>
		/// Takes the given pointer as it is, without copying or adding a reference.
		/// </summary>
		public NativeLocaleHandle(Globals.Locale_t* p) :
			base()
		{
			this.mPtr = p;
		}

		protected virtual void Dispose(bool disposing)
		{
			// An explicit Dispose releases managed state, while the finalizer releases the native
			// locale.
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
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeLocaleHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(Globals.Locale_t* aPtr)
		{
			Globals.Locale_t* lOld = mPtr;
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
			Reset((Globals.Locale_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			Reset((Globals.Locale_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe Globals.Locale_t* op_PointerDereference(NativeLocaleHandle aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
