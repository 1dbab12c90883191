using System;

namespace Native {
internal unsafe partial class ViaIteratorHandle : IDisposable {
   /// <summary>
   /// Set to -1 and kept apart from null, so a handle that has been finalized can be told apart
   /// from one that is merely empty.
   /// </summary>
   private static void* mcFinalizedPtr;
   private gdb.Route_t.via_iterator* mPtr;

   protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      if(aDisposing) {
         Destroy ();
      }
      else {
         FinalizeHandle ();
      }
   }

   public void Dispose ()
   {
      this.Dispose (true);
      GC.SuppressFinalize (this);
   }

   static ViaIteratorHandle ()
   {
      mcFinalizedPtr = (void*)(-1);
   }

   public ViaIteratorHandle ()
   {
      mPtr = null;
   }

   public void Reset ()
   {
      // Resetting to null empties the handle.
      Reset (null);
   }

}
}
