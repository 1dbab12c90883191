using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class JvHandle : IDisposable
{
/// <summary>
/// Owns the overlay id set given at construction and releases it through the dispose path.
/// </summary>
private unsafe NativeStd.KmlOverlayDataIdSet* mPtr;
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
{
	if (a) {
		OnDispose();
	}
	else {
		OnFinalize();
	}
}

public void Dispose() 
{
	Dispose(true);
	System.GC.SuppressFinalize(this);
}
static unsafe private void* mcFinalizedPtr = (void*)((int)(-1));
public unsafe JvHandle(NativeStd.KmlOverlayDataIdSet* p)
{
	mPtr = p;
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(NativeStd.KmlOverlayDataIdSet* aPtr)
	{
		NativeStd.KmlOverlayDataIdSet* lOld = mPtr;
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
		Reset((NativeStd.KmlOverlayDataIdSet*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((NativeStd.KmlOverlayDataIdSet*)mcFinalizedPtr);
	}

	/// <summary>
	/// The held pointer, for member access (operator->).
	/// </summary>
	public unsafe NativeStd.KmlOverlayDataIdSet* op_MemberSelection()
	{
		return mPtr;
	}
}
}
