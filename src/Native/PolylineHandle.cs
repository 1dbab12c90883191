using System;

namespace Native {
internal unsafe partial class PolylineHandle : IDisposable {
   /// <summary>
   /// Set to -1 and kept apart from null, which marks an empty handle.
   /// </summary>
   private static void* mcFinalizedPtr;
   private geo.Polyline_t* mPtr;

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

   static PolylineHandle ()
   {
      mcFinalizedPtr = (void*)(-1);
   }

   public PolylineHandle ()
   {
      mPtr = null;
   }

   /// <summary>
   /// Resetting to null empties the handle, so Get() then returns null.
   /// </summary>
   public void Reset ()
   {
      Reset (null);
   }

}
}
