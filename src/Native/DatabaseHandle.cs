using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class DatabaseHandle : IDisposable
{
/// <summary>
/// Sole owner of the database pointer; copying transfers ownership and leaves the source null.
/// </summary>
private unsafe gfi.Database_t* mPtr;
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
public unsafe DatabaseHandle(DatabaseHandle rhs)
{
	mPtr = rhs.Release();
}
public unsafe DatabaseHandle(gfi.Database_t* p)
{
	mPtr = p;
}
public unsafe DatabaseHandle op_Assign(DatabaseHandle aPtr)
{
	// The source is emptied first, so ownership moves and the pointer is not held twice.
	Reset(aPtr.Release());
	return this;
}
public unsafe gfi.Database_t* Release()
{
	// Swaps the field to null before returning, so the caller now owns the database.
	gfi.Database_t *ret;{
		gfi.Database_t *@__swapx = mPtr;
		mPtr = null;
		ret = @__swapx;
	}
	return ret;
}
public unsafe void Reset()
{
	Reset(null);
}
public unsafe DatabaseHandle()
{
	mPtr = null;
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
	/// mark (mcFinalizedPtr) is never deleted.
	/// </summary>
	public unsafe void Reset(gfi.Database_t* aPtr)
	{
		gfi.Database_t* lOld = mPtr;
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
		Reset((gfi.Database_t*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((gfi.Database_t*)mcFinalizedPtr);
	}

	/// <summary>
	/// The held pointer, for member access (operator->).
	/// </summary>
	public unsafe gfi.Database_t* op_MemberSelection()
	{
		return mPtr;
	}

	/// <summary>
	/// The held pointer of aHandle (operator*).
	/// </summary>
	public static unsafe gfi.Database_t* op_PointerDereference(DatabaseHandle aHandle)
	{
		return aHandle.mPtr;
	}
}
}
