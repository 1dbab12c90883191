using System;

using Native;

namespace Native
{
	unsafe internal partial class NativeAytHandle : IDisposable
	{
		private static void * mcFinalizedPtr = (void *)(-1);

		private NativeStd.NativeNode* mPtr;

		/// <summary>
		/// An explicit Dispose releases managed state, while the finalizer releases the native
		/// node.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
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
		/// Implements <see cref="IDisposable.Dispose"/> by calling <see cref="NativeAytHandle.Dispose(Boolean)"/>.
		/// </summary>
		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion


		public NativeAytHandle(NativeStd.NativeNode* p) :
			base()
		{
			this.mPtr = p;
		}

		/// <summary>
		/// Takes ownership from rhs, leaving rhs empty, so only one handle ever frees the node.
		/// </summary>
		public NativeAytHandle(NativeAytHandle rhs) :
			base()
		{
			this.mPtr = rhs.Release();
		}

		/// <summary>
		/// Hands ownership to the caller and leaves this handle empty.
		/// </summary>
		public NativeStd.NativeNode* Release()
		{
			NativeStd.NativeNode* result;
			NativeStd.NativeNode* copyPtr = mPtr;
			mPtr = null;
			result = copyPtr;
			return result;
		}
		
		public NativeAytHandle() :
			base()
		{
			this.mPtr = null;
		}

		/// <summary>
		/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
		/// mark (mcFinalizedPtr) is never deleted.
		/// </summary>
		public unsafe void Reset(NativeStd.NativeNode* aPtr)
		{
			NativeStd.NativeNode* lOld = mPtr;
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
			Reset((NativeStd.NativeNode*)null);
		}

		/// <summary>
		/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
		/// </summary>
		private unsafe void ReleaseNativeResources()
		{
			Reset((NativeStd.NativeNode*)mcFinalizedPtr);
		}
	}
}
