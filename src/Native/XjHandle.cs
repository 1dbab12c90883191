using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class XjHandle : IDisposable
{
/// <summary>
/// Owns the native object given at construction and releases it through the dispose path.
/// </summary>
private unsafe NativeStd.StdObjectXj* mPtr;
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
public unsafe XjHandle(NativeStd.StdObjectXj* p)
{
	mPtr = p;
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(NativeStd.StdObjectXj* aPtr)
	{
		NativeStd.StdObjectXj* lOld = mPtr;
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
		Reset((NativeStd.StdObjectXj*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((NativeStd.StdObjectXj*)mcFinalizedPtr);
	}

	/// <summary>
	/// The held pointer of aHandle (operator*).
	/// </summary>
	public static unsafe NativeStd.StdObjectXj* op_PointerDereference(XjHandle aHandle)
	{
		return aHandle.mPtr;
	}
}
}
