namespace Native
{
  internal unsafe partial class ErrorLogHandle : System.IDisposable
  {
    private static void* mcFinalizedPtr;
    private NativeStd.IlBuffer* mPtr;

    static ErrorLogHandle()
    {
      // An all-ones address, separate from null, likely marks a handle whose pointer the finalizer
      // has released.
      mcFinalizedPtr = (void*)( -1 );
    }

    public ErrorLogHandle()
    {
      mPtr = null;
    }

    ~ErrorLogHandle()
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

    public string ToSafeBool()
    {
      // Only null counts as false, so a handle holding the sentinel pointer still reports true.
      if ( mPtr != null )
      {
        return Interop._detail_class._safe_true;
      }
      return Interop._detail_class._safe_false;
    }

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(NativeStd.IlBuffer* aPtr)
    {
      NativeStd.IlBuffer* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
        // The held std::string's destructor frees its buffer first.
        Module1.ReleaseIlBuffer(lOld);
        Module1.@delete(lOld);
      }
    }

    /// <summary>
    /// Explicit dispose: deletes the held object and leaves the handle empty.
    /// </summary>
    private unsafe void ReleaseOnDispose()
    {
      Reset((NativeStd.IlBuffer*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void ReleaseOnFinalize()
    {
      Reset((NativeStd.IlBuffer*)mcFinalizedPtr);
    }
  }
}
