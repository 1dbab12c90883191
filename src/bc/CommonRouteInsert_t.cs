/*
 * Route insert mode that reports no dragging support and no popup list, does nothing on Finish,
 * and bases cursor preservation on mPreserveCursorPosition. Disposal runs Destruct, then the base,
 * then releases mClosestLeg.
 */
using System;
using System.Windows.Forms;

namespace bc {
internal partial class CommonRouteInsert_t : RouteInsert_t {
   private readonly Native.ViaIteratorHandle mClosestLeg;
   private bool mPreserveCursorPosition;

   private void Destruct ()
   {
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public override bool SupportsDragging ()
   {
      bool lR = false;
      return lR;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   public override bool DisplayPopupList ()
   {
      bool lR = false;
      return lR;
   }

   public override void Finish ()
   {
      return ;
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   protected override bool PreserveCursorPosition ()
   {
      // Overrides RouteEditor_t's fixed false with the instance flag.
      bool lR = mPreserveCursorPosition;
      return lR;
   }

   protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      // mClosestLeg is disposed in the innermost finally, so it is released even if base disposal
      // throws.
      if(aDisposing) {
         try {
            Destruct ();
         } finally {
            try {
               base.Dispose (true);
            } finally {
               ((IDisposable)(this.mClosestLeg)).Dispose ();
            }
         }
      }
      else {
         base.Dispose (false);
         return ;
      }
   }

}
}
