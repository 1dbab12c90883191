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
}
}
