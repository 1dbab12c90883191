using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class NeHandle : IDisposable
{
/// <summary>
/// Owns an entry list given at construction; Reset drops it and leaves the handle empty.
/// </summary>
private unsafe NativeStd.EntryVector* mPtr;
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
public unsafe NeHandle(NativeStd.EntryVector* p)
{
	mPtr = p;
}
public unsafe void Reset()
{
	Reset(null);
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(NativeStd.EntryVector* aPtr)
	{
		NativeStd.EntryVector* lOld = mPtr;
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
		Reset((NativeStd.EntryVector*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((NativeStd.EntryVector*)mcFinalizedPtr);
	}
}
}
