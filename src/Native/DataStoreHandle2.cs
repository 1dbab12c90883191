using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class DataStoreHandle2 : IDisposable
{
/// <summary>
/// Sole owner of the data store pointer; copies take it over and leave the source empty.
/// </summary>
private unsafe bc.DatabaseDataStore_t* mPtr;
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
public unsafe DataStoreHandle2(bc.DatabaseDataStore_t* p)
{
	mPtr = p;
}
public unsafe void Reset()
{
	Reset(null);
}
public unsafe DataStoreHandle2(DataStoreHandle2 rhs)
{
	// Ownership moves from rhs, which is null afterwards, so only one handle ever holds the
	// pointer.
	mPtr = rhs.Release();
}
public unsafe DataStoreHandle2()
{
	mPtr = null;
}
public unsafe bc.DatabaseDataStore_t* Release()
{
	// Clears the field before handing the pointer back; the caller becomes responsible for it.
	bc.DatabaseDataStore_t *ret;{
		bc.DatabaseDataStore_t *@__swapx = mPtr;
		mPtr = null;
		ret = @__swapx;
	}
	return ret;
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(bc.DatabaseDataStore_t* aPtr)
	{
		bc.DatabaseDataStore_t* lOld = mPtr;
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
		Reset((bc.DatabaseDataStore_t*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((bc.DatabaseDataStore_t*)mcFinalizedPtr);
	}

	/// <summary>
	/// The held pointer; null when the handle is empty.
	/// </summary>
	public unsafe bc.DatabaseDataStore_t* Get()
	{
		return mPtr;
	}

	/// <summary>
	/// The held pointer of aHandle (operator*).
	/// </summary>
	public static unsafe bc.DatabaseDataStore_t* op_PointerDereference(DataStoreHandle2 aHandle)
	{
		return aHandle.mPtr;
	}
}
}
