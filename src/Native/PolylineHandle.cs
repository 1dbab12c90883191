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

   /// <summary>
   /// Deletes the held object, unless it is aPtr, and holds aPtr instead. The finalized
   /// mark (mcFinalizedPtr) is never deleted.
   /// </summary>
   public unsafe void Reset(geo.Polyline_t* aPtr)
   {
      geo.Polyline_t* lOld = mPtr;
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
      Reset((geo.Polyline_t*)null);
   }

   /// <summary>
   /// Finalizer: deletes the held object and marks the handle finalized (mcFinalizedPtr).
   /// </summary>
   private unsafe void FinalizeHandle()
   {
      Reset((geo.Polyline_t*)mcFinalizedPtr);
   }

   /// <summary>
   /// The held pointer; null when the handle is empty.
   /// </summary>
   public unsafe geo.Polyline_t* Get()
   {
      return mPtr;
   }

   /// <summary>
   /// The held pointer, for member access (operator->).
   /// </summary>
   public unsafe geo.Polyline_t* op_MemberSelection()
   {
      return mPtr;
   }
}
}
