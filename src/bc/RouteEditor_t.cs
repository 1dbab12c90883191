/*
 * Base for route editing modes. Dispose() calls Dispose(true) and suppresses finalization;
 * subclasses override Dispose(bool) and chain to it. PreserveCursorPosition defaults to false.
 */
using System;
using System.Windows.Forms;

namespace bc {
internal class RouteEditor_t : IDisposable {
   public RouteEditor_t ()
   {
   }

   private void Destruct ()
   {
   }

   [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
   protected virtual bool PreserveCursorPosition ()
   {
      bool lR = false;
      return lR;
   }

   protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
   {
      // Destruct runs only on explicit disposal; the finalizer path does nothing here.
      if(aDisposing) {
         Destruct ();
      }
   }

   public void Dispose ()
   {
      this.Dispose (true);
      GC.SuppressFinalize (this);
      return ;
   }

}
}
