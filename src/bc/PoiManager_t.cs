using System;

namespace bc
{
    /// <summary>
    /// Keeps whether the find toolbar is shown. The find toolbar's close button turns it off; the
    /// window that hosts the toolbar follows ToolbarVisibleChanged.
    /// </summary>
    internal class PoiManager_t
    {
        private static readonly PoiManager_t mCurrent = new PoiManager_t();
        private bool mToolbarVisible;

        public event EventHandler ToolbarVisibleChanged;

        public static PoiManager_t CurrentPoiManager()
        {
            return mCurrent;
        }

        public bool ToolbarVisible
        {
            get { return mToolbarVisible; }
            set
            {
                if (mToolbarVisible != value)
                {
                    mToolbarVisible = value;
                    EventHandler lHandler = ToolbarVisibleChanged;
                    if (lHandler != null)
                    {
                        lHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
