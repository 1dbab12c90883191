using System;

namespace Native
{
  /// <summary>
  /// CLR pointer to a std::apr
  /// </summary>
  internal partial class AprHandle : IDisposable
  {
    /// <summary>
    /// The -1 sentinel marks a finalized pointer. It is shared by all instances.
    /// </summary>
    private static unsafe void* mcFinalizedPtr;
    private unsafe NativeStd.apr* mPtr;

    /// <summary>Destructor called by destructor and finalizer.</summary>
    protected virtual void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        ReleasePointer();
      }
      else
      {
        FinalizePointer();
      }
    }

    /// <summary>Free contained memory.</summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    static unsafe AprHandle()
    {
      mcFinalizedPtr = (void*)(-1);
    }

    /// <summary>
    /// The handle takes ownership of aPtr.
    /// </summary>
    public unsafe AprHandle(NativeStd.apr* aPtr)
    {
      mPtr = aPtr;
    }

    /// <summary>Reset the pointer to null.</summary>
    public unsafe void Reset()
    {
      Reset(null);
    }

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(NativeStd.apr* aPtr)
    {
      NativeStd.apr* lOld = mPtr;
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
      Reset((NativeStd.apr*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void FinalizePointer()
    {
      Reset((NativeStd.apr*)mcFinalizedPtr);
    }
  }
}
