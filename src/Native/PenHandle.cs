using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Native
{
  internal partial class PenHandle : IDisposable
  {
    private Pen mHandle;

    public PenHandle()
    {
    }

    public Pen Get()
    {
      return this.mHandle;
    }

    /// <summary>
    /// The previous pen is disposed only when a different one is given. Passing the current pen
    /// again keeps it alive, and passing null releases it.
    /// </summary>
    public void Reset(Pen aHandle)
    {
      if (aHandle != this.mHandle)
      {
        if (this.mHandle != null)
        {
          IDisposable idisposable = (IDisposable) this.mHandle;
          if (idisposable != null)
            idisposable.Dispose();
        }
      }
      this.mHandle = aHandle;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        this.ReleasePenOnDispose();
      else
        this.ReleasePenOnFinalize();
    }

    /// <summary>
    /// Standard dispose pattern: after a managed dispose, finalization is suppressed.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// Explicit dispose: disposes the held object and leaves the holder empty.
    /// </summary>
    private void ReleasePenOnDispose()
    {
      Reset((Pen)null);
    }

    /// <summary>
    /// Finalizer: the held object is managed and finalizes itself, so the holder only lets go of it.
    /// </summary>
    private void ReleasePenOnFinalize()
    {
      mHandle = null;
    }
  }
}
