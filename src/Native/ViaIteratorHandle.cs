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

   /// <summary>
   /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
   /// mark (mcFinalizedPtr) is never deleted.
   /// </summary>
   public unsafe void Reset(gdb.Route_t.via_iterator* aPtr)
   {
      gdb.Route_t.via_iterator* lOld = mPtr;
      mPtr = aPtr;
      if (lOld != aPtr && lOld != null && lOld != mcFinalizedPtr)
      {
         Module1.@delete(lOld);
      }
   }

   /// <summary>
   /// Explicit dispose: deletes the held object and leaves the handle empty.
   /// </summary>
   private unsafe void Destroy()
   {
      Reset((gdb.Route_t.via_iterator*)null);
   }

   /// <summary>
   /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
   /// </summary>
   private unsafe void FinalizeHandle()
   {
      Reset((gdb.Route_t.via_iterator*)mcFinalizedPtr);
   }
}
}
