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

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(bc.ErrorSoftwareUpdateObserver_t* aPtr)
    {
      bc.ErrorSoftwareUpdateObserver_t* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
        Module1.@delete(lOld);
      }
    }

    /// <summary>
    /// Explicit dispose: deletes the held object and leaves the handle empty.
    /// </summary>
    private unsafe void ReleaseOnDispose()
    {
      Reset((bc.ErrorSoftwareUpdateObserver_t*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void ReleaseOnFinalize()
    {
      Reset((bc.ErrorSoftwareUpdateObserver_t*)mcFinalizedPtr);
    }
  }
}
