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
  }
}
