namespace Native
{
  internal unsafe partial class SoftwareUpdateObserverHandle : System.IDisposable
  {
    private static void* mcFinalizedPtr;
    private bc.ErrorSoftwareUpdateObserver_t* mPtr;

    static SoftwareUpdateObserverHandle()
    {
      // An all-ones address, separate from null, likely marks a handle whose pointer the finalizer
      // has released.
      mcFinalizedPtr = (void*)( -1 );
    }

    public SoftwareUpdateObserverHandle()
    {
      mPtr = null;
    }

    ~SoftwareUpdateObserverHandle()
    {
      Dispose( false );
    }

    /// <summary>
    /// Explicit disposal and finalization release the native object along separate paths.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      if ( disposing )
      {
        ReleaseOnDispose();
      }
      else
      {
        ReleaseOnFinalize();
      }
    }

    public void Dispose()
    {
      Dispose( true );
      // After an explicit Dispose the finalizer must not run and release the pointer a second
      // time.
      System.GC.SuppressFinalize( this );
    }

    public void Reset()
    {
      Reset( null );
    }
  }
}
