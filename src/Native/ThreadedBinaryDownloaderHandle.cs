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

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(net.ThreadedBinaryDownloader_t* aPtr)
    {
      net.ThreadedBinaryDownloader_t* lOld = mPtr;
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
      Reset((net.ThreadedBinaryDownloader_t*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void FinalizePointer()
    {
      Reset((net.ThreadedBinaryDownloader_t*)mcFinalizedPtr);
    }
  }
}
