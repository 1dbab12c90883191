using System;

namespace bc
{
  /// <summary>
  /// Downloads a file on a separate thread reporting the progress as the file is downloaded.
  /// </summary>
  class ThreadedBinaryDownloader_t : IDisposable
  {
    readonly Native.ThreadedBinaryDownloaderHandle mThreadedBinaryDownloader;
    readonly Native.ProgressReporterHandle mProgressReporter;
    ThreadBinaryDownloaderEvents_t mEvents;

    /// <summary>Releases the progress reporter and the downloader.</summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          mProgressReporter.Dispose();
        }
        finally
        {
          mThreadedBinaryDownloader.Dispose();
        }
      }
    }

    /// <summary>Destructor called by destructor and finalizer.</summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>Returns the events sender object for this object.</summary>
    public ThreadBinaryDownloaderEvents_t Events()
    {
      return mEvents;
    }
  } // class ThreadedBinaryDownloader_t
} // namespace bc
