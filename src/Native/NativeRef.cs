/*
 * Holds a raw pointer to a native DorlerenMassStorage_t object and manages its lifetime. The
 * constructor and Set add a counted reference for any non-null pointer through Init, and Set
 * releases the counted reference on the pointer it replaces. Reset and both dispose paths delete
 * the held object and leave the pointer null. op_Implicit gives the caller a new DeviceHandle
 * built from this instance.
 */
using Globals;
using gdx;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Native
{
internal partial class NativeRef : IDisposable
{
  private unsafe DorlerenMassStorage_t* mPtr;

  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
      this.ReleaseMassStorageOnDispose();
    else
      this.ReleaseMassStorageOnFinalize();
  }

  public void Dispose()
  {
    this.Dispose(true);
    // Tells the garbage collector not to finalize this object once it has been disposed
    // explicitly.
    GC.SuppressFinalize((object) this);
  }

  public unsafe NativeRef(DorlerenMassStorage_t* p)
  {
    this.mPtr = p;
    this.Init();
  }

  public unsafe DorlerenMassStorage_t* Get() => this.mPtr;

  private unsafe void Init()
  {
    if ((IntPtr) this.mPtr == IntPtr.Zero)
      return;
    Module1.AddCountedReference((RefCounter_t*) this.mPtr);
  }

  [SpecialName]
  public void op_Implicit(ref DeviceHandle a)
  {
    uint num = 0;
    DeviceHandle handle = new DeviceHandle(this);
    bool flag = false;
    try
    {
      num |= 1U;
      a = handle;
      flag = true;
    }
    finally
    {
      // The finally block disposes a only if the try did not finish and the bit was set.
      if (!flag && ((int) num & 1) != 0)
      {
        num &= 4294967294U;
        ((IDisposable) a).Dispose();
      }
    }
  }

  public unsafe NativeRef() => this.mPtr = (DorlerenMassStorage_t*) 0;

  public unsafe void Set(DorlerenMassStorage_t* aPtr)
  {
    // Setting the pointer already held returns here, so its counted reference is neither released
    // nor added again.
    if ((IntPtr) this.mPtr == (IntPtr) aPtr)
      return;
    if ((IntPtr) this.mPtr != IntPtr.Zero)
      Module1.ReleaseCountedReference((RefCounter_t*) this.mPtr);
    this.mPtr = aPtr;
    this.Init();
  }

  /// <summary>
  /// Deletes the held object, unless it is aPtr, and holds aPtr instead.
  /// </summary>
  public unsafe void Reset(DorlerenMassStorage_t* aPtr)
  {
    DorlerenMassStorage_t* lOld = mPtr;
    mPtr = aPtr;
    // Reset(p) while holding p deletes nothing, and a null old pointer is never deleted.
    if (lOld != aPtr && lOld != null)
    {
      Module1.@delete(lOld);
    }
  }

  /// <summary>
  /// Explicit dispose: deletes the held object and leaves the handle empty.
  /// </summary>
  private unsafe void ReleaseMassStorageOnDispose()
  {
    Reset((DorlerenMassStorage_t*)null);
  }

  /// <summary>
  /// Finalizer: deletes the held object and leaves the handle empty.
  /// </summary>
  private unsafe void ReleaseMassStorageOnFinalize()
  {
    Reset((DorlerenMassStorage_t*)null);
  }
}
}
