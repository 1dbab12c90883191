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
   }
}
