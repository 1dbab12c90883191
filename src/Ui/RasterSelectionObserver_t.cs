using System;

namespace Ui
{
    /// <summary>
    /// Tells the safety depth toolbar that the selected raster charts changed, so it rebuilds its
    /// depth list; the chart selection calls OnSelectionChanged. Disposing ends the relay.
    /// </summary>
    internal class RasterSelectionObserver_t : IDisposable
    {
        public RasterSelectionObserver_t( SafetyDepthToolbar_t aToolbar )
        {
            mToolbar = aToolbar;
        }

        public void OnSelectionChanged()
        {
            if ( mToolbar != null )
            {
                mToolbar.UpdateSelection();
            }
        }

        public void Dispose()
        {
            mToolbar = null;
        }

        private SafetyDepthToolbar_t mToolbar;
    }
}
