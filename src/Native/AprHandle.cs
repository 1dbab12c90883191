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
  }
}
