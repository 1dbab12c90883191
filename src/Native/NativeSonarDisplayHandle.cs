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
  }
}
