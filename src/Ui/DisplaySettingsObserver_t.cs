using System;

namespace Ui
{
    /// <summary>
    /// Tells the safety depth toolbar that the chart display settings changed, so it shows the
    /// current safety level; the display settings call OnDisplaySettingsChanged. Disposing ends
    /// the relay.
    /// </summary>
    internal class DisplaySettingsObserver_t : IDisposable
    {
        public DisplaySettingsObserver_t( SafetyDepthToolbar_t aToolbar )
        {
            mToolbar = aToolbar;
        }

        public void OnDisplaySettingsChanged()
        {
            if ( mToolbar != null )
            {
                mToolbar.DisplaySettingsUpdated();
            }
        }

        public void Dispose()
        {
            mToolbar = null;
        }

        private SafetyDepthToolbar_t mToolbar;
    }
}
