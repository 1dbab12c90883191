using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class JwHandle : IDisposable
{
/// <summary>
/// Owns the overlay id set given at construction and releases it through the dispose path.
/// </summary>
private unsafe NativeStd.JnxOverlayDataIdSet* mPtr;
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
public unsafe JwHandle(NativeStd.JnxOverlayDataIdSet* p)
{
	mPtr = p;
}
}
}
