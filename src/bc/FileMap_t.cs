/*
 * A map device type that adds only a Dispose override to MapDevice_t. The override passes the
 * disposing flag straight to the base.
 */
using System.Windows.Forms;

namespace bc
{
    // ======================================================================
    // File Map Device
    // ======================================================================
    internal class FileMap_t : MapDevice_t
    {
        // Dispose method
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // true comes from an explicit Dispose and false from the finalizer. The base class
            // decides what is released.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
