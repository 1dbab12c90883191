using System;
using geo;

namespace Native
{
   partial class LoranTdHandle : IDisposable
   {
      /// <summary>
      /// Static marker pointer set to -1. It is distinct from null, the value a new handle starts
      /// with.
      /// </summary>
      private static unsafe void* mcFinalizedPtr;
      private unsafe LoranTD_t* mPtr;

      static unsafe LoranTdHandle()
      {
         mcFinalizedPtr = (void*)(-1);
      }
      public unsafe LoranTdHandle()
      {
         mPtr = null;
      }
      /// <summary>
      /// An explicit Dispose calls destructor(). Finalization calls finalizer() instead.
      /// </summary>
      protected virtual void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            destructor();
         }
         else
         {
            finalizer();
         }
      }
      public void Dispose()
      {
         Dispose(true);
         // Once the native data is freed, the finalizer must not run again.
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
      /// mark (mcFinalizedPtr) is never deleted.
      /// </summary>
      public unsafe void Reset(LoranTD_t* aPtr)
      {
         LoranTD_t* lOld = mPtr;
         mPtr = aPtr;
         if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
         {
            Module1.@delete(lOld);
         }
      }

      /// <summary>
      /// Explicit dispose: deletes the held object and leaves the handle empty.
      /// </summary>
      private unsafe void destructor()
      {
         Reset((LoranTD_t*)null);
      }

      /// <summary>
      /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
      /// </summary>
      private unsafe void finalizer()
      {
         Reset((LoranTD_t*)mcFinalizedPtr);
      }
   }
}
