using System;
using Native;

namespace bc
{
    /// <summary>
    /// Tells listeners that a KML overlay finished downloading all its images; the device lists
    /// watch it to offer the overlay for sending. One instance, through Singleton_t
    /// (Module1.GetOverlayManagerSingleton).
    /// </summary>
    internal class OverlayManager_t : Singleton_t<OverlayManager_t>
    {
        public unsafe delegate void KmlOverlayCompletedHandler_t( gdb.KmlOverlayDataId_t* aKmlOverlayId );

        private OverlayManager_t()
        {
        }

        public event KmlOverlayCompletedHandler_t KmlOverlayCompleted;

        public unsafe void OnKmlOverlayCompleted( gdb.KmlOverlayDataId_t* aKmlOverlayId )
        {
            KmlOverlayCompletedHandler_t lHandler = KmlOverlayCompleted;
            if ( lHandler != null )
            {
                lHandler( aKmlOverlayId );
            }
        }
    }
}
