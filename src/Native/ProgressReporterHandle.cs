using System;

namespace Native
{
  /// <summary>
  /// Owning handle to a native progress reporter.
  /// </summary>
  internal partial class ProgressReporterHandle : IDisposable
  {
    /// <summary>
    /// The sentinel value -1 marks a finalized pointer, which is different from null.
    /// </summary>
    private static unsafe void* mcFinalizedPtr;
    private unsafe Globals.ProgressReporterHolder* mPtr;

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

    static unsafe ProgressReporterHandle()
    {
      mcFinalizedPtr = (void*)(-1);
    }

    /// <summary>
    /// The handle owns aPtr from this point.
    /// </summary>
    public unsafe ProgressReporterHandle(Globals.ProgressReporterHolder* aPtr)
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
    public unsafe void Reset(Globals.ProgressReporterHolder* aPtr)
    {
      Globals.ProgressReporterHolder* lOld = mPtr;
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
      Reset((Globals.ProgressReporterHolder*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void FinalizePointer()
    {
      Reset((Globals.ProgressReporterHolder*)mcFinalizedPtr);
    }
  }
}
