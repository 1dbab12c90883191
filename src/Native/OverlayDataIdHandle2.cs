using System;

namespace Native
{
  /// <summary>
  /// Owning handle to a native KML overlay data id.
  /// </summary>
  internal partial class OverlayDataIdHandle2 : IDisposable
  {
    private static unsafe void* mcFinalizedPtr;
    private unsafe Database.KmlOverlayDataId_t* mPtr;

    /// <summary>Conversion to a safe boolean value.</summary>
    public unsafe string ToSafeBool()
    {
      return mPtr != null ? Interop._detail_class._safe_true : Interop._detail_class._safe_false;
    }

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

    static unsafe OverlayDataIdHandle2()
    {
      // The -1 sentinel is kept apart from null, which means the handle holds nothing.
      mcFinalizedPtr = (void*)(-1);
    }

    public unsafe OverlayDataIdHandle2(Database.KmlOverlayDataId_t* aPtr)
    {
      mPtr = aPtr;
    }

    /// <summary>Reset the pointer to null.</summary>
    public unsafe void Reset()
    {
      Reset(null);
    }

    /// <summary>Test if the pointer is null.</summary>
    public unsafe bool IsNull()
    {
      return mPtr == null ? true : false;
    }

    /// <summary>Dotnet default constructor.</summary>
    public unsafe OverlayDataIdHandle2()
    {
      mPtr = null;
    }

    /// <summary>
    /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
    /// mark (mcFinalizedPtr) is never deleted.
    /// </summary>
    public unsafe void Reset(Database.KmlOverlayDataId_t* aPtr)
    {
      Database.KmlOverlayDataId_t* lOld = mPtr;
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
      Reset((Database.KmlOverlayDataId_t*)null);
    }

    /// <summary>
    /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
    /// </summary>
    private unsafe void FinalizePointer()
    {
      Reset((Database.KmlOverlayDataId_t*)mcFinalizedPtr);
    }

    /// <summary>
    /// The held pointer of aHandle (operator*).
    /// </summary>
    public static unsafe Database.KmlOverlayDataId_t* op_PointerDereference(OverlayDataIdHandle2 aHandle)
    {
      return aHandle.mPtr;
    }
  }
}
