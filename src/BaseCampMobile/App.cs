using System.Windows.Forms;

namespace BaseCampMobile
{
    /// <summary>
    /// The running program as the forms of this namespace see it: the map that shows their
    /// settings.
    /// </summary>
    internal class App
    {
        private static readonly App sInstance = new App();

        public static App Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// The map view of the main window, or null while the main window holds none.
        /// </summary>
        public bc.MapView2d_t MapCanvas
        {
            get
            {
                Form lMainWindow = Module1.GetApplication().MainWindowHandle;
                if (lMainWindow == null)
                {
                    return null;
                }
                Control[] lFound = lMainWindow.Controls.Find("mMapView", true);
                return (lFound.Length > 0) ? lFound[0] as bc.MapView2d_t : null;
            }
        }
    }
}
