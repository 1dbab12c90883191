using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class FolderDatabaseHandle2 : IDisposable
{
/// <summary>
/// Owns a folder database implementation; starts empty and Reset drops whatever it holds.
/// </summary>
private unsafe bc.FolderDatabaseImpl_t* mPtr;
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
public unsafe FolderDatabaseHandle2()
{
	mPtr = null;
}
public unsafe void Reset()
{
	Reset(null);
}
}
}
