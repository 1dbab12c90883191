using System;

namespace Native
{

  partial class NativeSonarDisplayHandle : IDisposable
  {
    private static unsafe void* mcFinalizedPtr;
    private unsafe bc.SonarDisplay_t* mPtr;

    static unsafe NativeSonarDisplayHandle()
    {
      // The value -1 is a sentinel that can never equal null, the unset state.
      mcFinalizedPtr = (void*)(-1);
    }

    public unsafe NativeSonarDisplayHandle()
    {
      mPtr = null;
    }

    ~NativeSonarDisplayHandle()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Explicit disposal releases the pointer. The finalizer path takes the separate finalize route
    /// instead.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing == true) {
        ReleasePointer();
      }
      else {
        FinalizePointer();
      }
    }

    public unsafe void Reset()
    {
      Reset(null);
    }

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(bc.SonarDisplay_t* aPtr)
    {
      bc.SonarDisplay_t* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
        Module1.@delete(lOld);
      }
    }

    /// <summary>
    /// Explicit dispose: deletes the held object and leaves the handle empty.
    /// </summary>
    private unsafe void ReleasePointer()
    {
      Reset((bc.SonarDisplay_t*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void FinalizePointer()
    {
      Reset((bc.SonarDisplay_t*)mcFinalizedPtr);
    }

    /// <summary>
    /// The held pointer; null when the handle is empty.
    /// </summary>
    public unsafe bc.SonarDisplay_t* Get()
    {
      return mPtr;
    }

    /// <summary>
    /// The held pointer, for member access (operator->).
    /// </summary>
    public unsafe bc.SonarDisplay_t* op_MemberSelection()
    {
      return mPtr;
    }

    /// <summary>
    /// The held pointer of aHandle (operator*).
    /// </summary>
    public static unsafe bc.SonarDisplay_t* op_PointerDereference(NativeSonarDisplayHandle aHandle)
    {
      return aHandle.mPtr;
    }
  }
}
