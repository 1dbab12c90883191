using System;

namespace Native
{
  /// <summary>
  /// Owning handle to a native threaded binary downloader.
  /// </summary>
  internal partial class ThreadedBinaryDownloaderHandle : IDisposable
  {
    /// <summary>
    /// The sentinel value -1 marks a handle whose pointer has been finalized. It is set once for
    /// every instance.
    /// </summary>
    private static unsafe void* mcFinalizedPtr;
    private unsafe net.ThreadedBinaryDownloader_t* mPtr;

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

    static unsafe ThreadedBinaryDownloaderHandle()
    {
      mcFinalizedPtr = (void*)(-1);
    }

    /// <summary>
    /// The handle takes ownership of aPtr, so the caller must not free it.
    /// </summary>
    public unsafe ThreadedBinaryDownloaderHandle(net.ThreadedBinaryDownloader_t* aPtr)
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
