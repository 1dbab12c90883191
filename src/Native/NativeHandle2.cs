using System;
namespace Native;
internal partial class NativeHandle2 : IDisposable
{
   /// <summary>
   /// Static marker address cast from -1, set once in the static constructor; it is not the null
   /// used for an empty handle.
   /// </summary>
   unsafe static void* mcFinalizedPtr;
   unsafe NativeStd.NativeMapObject* mPtr;
   public unsafe NativeHandle2()
   {
      mPtr = null;
   }
   public unsafe void Reset ()
   {
      this.Reset(null);
   }
   protected virtual void Dispose(bool aIsDisposing)
   {
      // Only the true branch is ever reached through the public Dispose below.
      if (aIsDisposing)
      {
         ReleaseMapObjectOnDispose();
      }
      else
      {
         ReleaseMapObjectOnFinalize();
      }
   }
   unsafe static NativeHandle2()
   {
      mcFinalizedPtr = (void *)(sbyte *)-1;
   }
   public void Dispose ()
   {
      // Suppressing finalization after the true path means the runtime never queues a finalizer
      // call for this object.
      Dispose(true);
      GC.SuppressFinalize(this);
   }

   /// <summary>
   /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
   /// mark (mcFinalizedPtr) is never deleted.
   /// </summary>
   public unsafe void Reset(NativeStd.NativeMapObject* aPtr)
   {
      NativeStd.NativeMapObject* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
         Module1.@delete(lOld);
      }
   }

   /// <summary>
   /// Explicit dispose: deletes the held object and leaves the handle empty.
   /// </summary>
   private unsafe void ReleaseMapObjectOnDispose()
   {
      Reset((NativeStd.NativeMapObject*)null);
   }

   /// <summary>
   /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
   /// </summary>
   private unsafe void ReleaseMapObjectOnFinalize()
   {
      Reset((NativeStd.NativeMapObject*)mcFinalizedPtr);
   }
} // Native.NativeHandle2
