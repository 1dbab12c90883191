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
}
}
