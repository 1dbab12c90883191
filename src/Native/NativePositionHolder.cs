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
	}
}
