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

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(bc.FolderDatabaseImpl_t* aPtr)
	{
		bc.FolderDatabaseImpl_t* lOld = mPtr;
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
		Reset((bc.FolderDatabaseImpl_t*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((bc.FolderDatabaseImpl_t*)mcFinalizedPtr);
	}
}
}
