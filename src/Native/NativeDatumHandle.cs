namespace Native
{
	using System;

	internal unsafe partial class NativeDatumHandle : IDisposable
	{
		private geo.UserDatum_t* mPtr;

		protected virtual void Dispose(bool disposing)
		{
			// Managed and unmanaged releases are exclusive: disposing skips the unmanaged path.
			if (disposing)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}

		private static void* mcFinalizedPtr;

		static NativeDatumHandle()
		{
			// A pointer of all ones serves as a marker distinct from null.
			mcFinalizedPtr = new IntPtr(-1).ToPointer();
		}

		public NativeDatumHandle()
		{
			mPtr = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(geo.UserDatum_t* aPtr)
		{
			geo.UserDatum_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseManaged()
		{
			Reset((geo.UserDatum_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseUnmanaged()
		{
			Reset((geo.UserDatum_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer, for member access (operator->).
		/// </summary>
		public unsafe geo.UserDatum_t* op_MemberSelection()
		{
			return mPtr;
		}
	}
}
