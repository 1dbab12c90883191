#region Using

using System;

#endregion

namespace Native
{
	internal partial class NativePositionHolder : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe geo.Position_t* mPtr;

		static unsafe NativePositionHolder()
		{
			// Minus one acts as a sentinel that can never equal a null pointer.
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativePositionHolder(geo.Position_t* aPtr)
		{
			mPtr = aPtr;
		}

		public unsafe NativePositionHolder()
		{
			mPtr = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Explicit Dispose takes the OnDispose path. The finalizer takes the OnFinalize path.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				OnDispose();
			else
				OnFinalize();
		}

		public unsafe void Reset()
		{
			Reset(null);
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(geo.Position_t* aPtr)
		{
			geo.Position_t* lOld = mPtr;
			mPtr = aPtr;
			if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
			{
				Module1.@delete(lOld);
			}
		}

		/// <summary>
		/// Explicit dispose: deletes the held object and leaves the handle empty.
		/// </summary>
		private unsafe void OnDispose()
		{
			Reset((geo.Position_t*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void OnFinalize()
		{
			Reset((geo.Position_t*)mcFinalizedPtr);
		}

		/// <summary>
		/// The held pointer of aHandle (operator*).
		/// </summary>
		public static unsafe geo.Position_t* op_PointerDereference(NativePositionHolder aHandle)
		{
			return aHandle.mPtr;
		}
	}
}
