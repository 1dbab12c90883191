using System;
using Native;

namespace bc
{
    /// <summary>
    /// Relays the native "unlock codes updated" notice to managed listeners: the native observer
    /// calls OnUnlockCodesUpdated (Module1.55), and screens that list unlocked maps subscribe to
    /// UnlockCodesUpdated. One instance, through Singleton_t.
    /// </summary>
    internal class UnlockEvents_t : Singleton_t<UnlockEvents_t>
    {
        private UnlockEvents_t()
        {
        }

        public event EventHandler UnlockCodesUpdated;

        public void OnUnlockCodesUpdated()
        {
            EventHandler lHandler = UnlockCodesUpdated;
            if ( lHandler != null )
            {
                lHandler( this, EventArgs.Empty );
            }
        }
    }
}
