using System;
using System.Runtime.InteropServices;
namespace Native
{
internal partial class DeviceHandle : IDisposable
{
/// <summary>
/// Holds one reference on the native device while non-null; every path that stores a pointer calls
/// Init to add that reference.
/// </summary>
private unsafe gdx.Device_t* mPtr;
public unsafe DeviceHandle(DeviceHandle rhs)
{
	// Copying shares the device, so the copy takes its own reference rather than taking over the
	// source's.
	mPtr = rhs.Get();
	Init();
}
public unsafe gdx.Device_t* Get()
{
	return mPtr;
}
private unsafe void Init()
{
	if (mPtr != null) Module1.AddReference((Globals.RefCounter_t*)mPtr);
}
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
public unsafe DeviceHandle()
{
	mPtr = null;
}
public unsafe void Set(gdx.Device_t* aPtr)
{
	// Assigning the pointer already held does nothing, so its count is neither dropped nor raised.
	if (mPtr != aPtr) {
		// The old reference is given up before the new pointer is stored and counted.
		if (mPtr != null) Module1.ReleaseReference((Globals.RefCounter_t*)mPtr);
		mPtr = aPtr;
		Init();
	}
}
public unsafe DeviceHandle(DataCardProgrammerHandle rhs)
{
	mPtr = (gdx.Device_t*)rhs.Get();
	Init();
}
public unsafe DeviceHandle(NativeRef rhs)
{
	mPtr = (gdx.Device_t*)rhs.Get();
	Init();
}
public unsafe DeviceHandle(HandleBxx rhs)
{
	mPtr = (gdx.Device_t*)rhs.Get();
	Init();
}
public unsafe DeviceHandle(NativeHandleView rhs)
{
	mPtr = (gdx.Device_t*)rhs.Get();
	Init();
}
public unsafe DeviceHandle(Globals.DeviceBlock* p)
{
	mPtr = Module1.GetDevice(p);
	Init();
}
public unsafe DeviceHandle(UsbGpsPointerHandle rhs)
{
	mPtr = (gdx.Device_t*)rhs.Get();
	Init();
}

	/// <summary>
	/// Deletes the held object, unless it is aPtr, and holds aPtr instead.
	/// </summary>
	public unsafe void Reset(gdx.Device_t* aPtr)
	{
		gdx.Device_t* lOld = mPtr;
		mPtr = aPtr;
		if (lOld != aPtr && lOld != null)
		{
			Module1.@delete(lOld);
		}
	}

	/// <summary>
	/// Explicit dispose: deletes the held object and leaves the handle empty.
	/// </summary>
	private unsafe void OnDispose()
	{
		Reset((gdx.Device_t*)null);
	}

	/// <summary>
	/// Finalizer: deletes the held object and leaves the handle empty.
	/// </summary>
	private unsafe void OnFinalize()
	{
		Reset((gdx.Device_t*)null);
	}
}
}
