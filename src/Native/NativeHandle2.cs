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
   protected virtual void Dispose(bool aFinalizing)
   {
      // Only the true branch is ever reached through the public Dispose below.
      if (aFinalizing)
      {
         azqw();
      }
      else
      {
         azqx();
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
} // Native.NativeHandle2
