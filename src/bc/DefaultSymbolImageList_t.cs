/*
 * Builds a 24×24, 32-bit image list of symbol icons and exposes it through a Singleton_t base, for
 * controls that pick an icon by image index.
 */
using System.Drawing;

namespace bc
{
    internal class DefaultSymbolImageList_t : Native.Singleton_t<DefaultSymbolImageList_t>
    {
        private System.Windows.Forms.ImageList mImageList;

        public System.Windows.Forms.ImageList ImageList
        {
            get { return mImageList; }
        }

        private DefaultSymbolImageList_t()
        {
            mImageList = new System.Windows.Forms.ImageList();
            // Images added later are scaled to this 24×24 size.
            mImageList.ImageSize = new System.Drawing.Size(24, 24);
            mImageList.TransparentColor = Color.Transparent;
            mImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            LoadDefaultImageList();
        }

        private void LoadDefaultImageList()
        {
            // Clearing first keeps indices starting at zero if the list is loaded again. The order
            // of the Add calls fixes each image's index, e.g. Waypoint_24 is 0, Photo_24 is 1 and
            // SonarTrack_24 is 11, so reordering them changes which icon any index shows.
            mImageList.Images.Clear();
            mImageList.Images.Add(Module1.GetResManager2().Image("Waypoint_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Photo_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Route_24"));
            mImageList.Images.Add(Module1.GetResManager().Image("Track_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("MainTrack_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Geocache_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Point_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Line_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("Area_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("KmlOverlay_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("JnxOverlay_24"));
            mImageList.Images.Add(Module1.GetResManager2().Image("SonarTrack_24"));
        }
    }
}
