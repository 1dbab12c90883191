using map;
using System;
namespace Native;
internal partial class NativeTrailHandle : IDisposable
{
   /// <summary>
   /// Static marker address from -1, distinct from the null that the constructor stores.
   /// </summary>
   unsafe static void* mcFinalizedPtr;
   unsafe Trail_t* mPtr;
   protected virtual void Dispose(bool aIsDisposing)
   {
      // The public Dispose always passes true, so only the first branch runs from it.
      if (aIsDisposing)
      {
         ReleaseTrailOnDispose();
      }
      else
      {
         ReleaseTrailOnFinalize();
      }
   }
   unsafe static NativeTrailHandle()
   {
      mcFinalizedPtr = (void *)(sbyte *)-1;
   }
   public unsafe NativeTrailHandle()
   {
      mPtr = null;
   }
   public unsafe void Reset ()
   {
      this.Reset(null);
   }
   public void Dispose ()
   {
      // Calling GC.SuppressFinalize after disposing stops a later finalizer run from touching the
      // native pointer again.
      Dispose(true);
      GC.SuppressFinalize(this);
   }

   /// <summary>
   /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
   /// mark (mcFinalizedPtr) is never deleted.
   /// </summary>
   public unsafe void Reset(Trail_t* aPtr)
   {
      Trail_t* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
         Module1.@delete(lOld);
      }
   }

   /// <summary>
   /// Explicit dispose: deletes the held object and leaves the handle empty.
   /// </summary>
   private unsafe void ReleaseTrailOnDispose()
   {
      Reset((Trail_t*)null);
   }

   /// <summary>
   /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
   /// </summary>
   private unsafe void ReleaseTrailOnFinalize()
   {
      Reset((Trail_t*)mcFinalizedPtr);
   }
} // Native.NativeTrailHandle
