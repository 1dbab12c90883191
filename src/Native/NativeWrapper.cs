namespace Native
{
	using System;

	/// <summary>
	/// Disposable holder of a native tide statistics pointer
	/// </summary>
	internal unsafe partial class NativeWrapper : System.IDisposable
	{
		private static void* mcFinalizedPtr;

		private cel.TideStats_t* mPtr;

		static NativeWrapper()
		{
			// A sentinel pointer value of -1, distinct from null, which never refers to a valid
			// object.
			mcFinalizedPtr = (void*)(-1);
		}

		public NativeWrapper()
		{
			this.mPtr = null;
		}

		/// <summary>
		/// true comes from Dispose() and releases managed state; false is the finalizer path and
		/// releases native state.
		/// </summary>
		protected virtual void Dispose(bool a)
		{
			if (a)
			{
				this.ReleaseManagedState();
			}
			else
			{
				this.ReleaseNativeState();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization so the native release path does not run again after an
			// explicit Dispose.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(cel.TideStats_t* aPtr)
		{
			cel.TideStats_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void ReleaseManagedState()
		{
			Reset((cel.TideStats_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNativeState()
		{
			Reset((cel.TideStats_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe cel.TideStats_t* op_PointerDereference(NativeWrapper aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
