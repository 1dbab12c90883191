/*
 * Keeps a 24×24, 32-bit WinForms ImageList for folder data list items, filled with a copy of the
 * default symbol image list, and hands out ImageSubItem_t entries that point into it by index.
 * ImageTypes_t values double as those indexes, so they only pick the right picture while the
 * default list keeps that order. Construction and Clear both rebuild the list from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace bc
{
    internal class FolderDataListImageList_t
    {
        
        public enum ImageTypes_t : int
        {
            
            eWaypoint = 0,
            
            ePhoto = 1,
            
            eRoute = 2,
            
            eTrack = 3,
            
            eMainTrack = 4,
            
            eGeocache = 5,
            
            ePoint = 6,
            
            eLine = 7,
            
            eArea = 8,
            
            Kml = 9,
            
            Jnx = 10,
            
            eLastPredefined = 11,
            
            /// <summary>
            /// eSonar shares the value 11 with eLastPredefined, so both select the same image
            /// index.
            /// </summary>
            eSonar = 11,
        }
        
        private System.Windows.Forms.ImageList mImageList;
        
        private Dictionary<int, int> mWaypointImageDictionary;
        
        private Dictionary<int, Image> mRouteProfileDictionary;
        
        private unsafe Database.WaypointImages_t* mWaypointImages;
        
        public unsafe FolderDataListImageList_t()
        {
            mImageList = new System.Windows.Forms.ImageList();
            mWaypointImageDictionary = new Dictionary<int, int>();
            mRouteProfileDictionary = new Dictionary<int, Image>();
            this.mWaypointImages = Module1.GetWaypointImages(Module1.GetImageBroadcaster());
            Size size = new Size(24, 24);
            mImageList.ImageSize = size;
            Color color = Color.Transparent;
            mImageList.TransparentColor = color;
            mImageList.ColorDepth = ColorDepth.Depth32Bit;
            // Reading Handle makes the ImageList create its native handle now, before
            // LoadDefaultImageList adds images.
            IntPtr handle = mImageList.Handle;
            LoadDefaultImageList();
        }
        
        public void Clear()
        {
            mWaypointImageDictionary.Clear();
            // Rebuilding from the defaults also drops any images added with AddCustomImage, since
            // LoadDefaultImageList empties Images first.
            LoadDefaultImageList();
        }
        
        public ImageSubItem_t GetImageSubItem(RouteTag_t aRoute)
        {
            // The route argument is not consulted; every route gets the shared eRoute image.
            ImageSubItem_t a = GetImageSubItem(ImageTypes_t.eRoute);
            return a;
        }
        
        public ImageSubItem_t GetImageSubItem(ImageTypes_t aImageType)
        {
            ImageSubItem_t a = new ImageSubItem_t(mImageList, ((int)(aImageType)));
            return a;
        }
        
        public System.Windows.Forms.ImageList ImageList
        {
            get {
                System.Windows.Forms.ImageList a = mImageList;
                return a;
            }
        }
        
        private int AddCustomImage(Image aImage)
        {
            mImageList.Images.Add(aImage);
            // Images.Add appends, so the new image sits at Count - 1; e.g. if the list held 12
            // images, the added one is at index 12.
            int a = (mImageList.Images.Count - 1);
            return a;
        }
        
        private void LoadDefaultImageList()
        {
            IEnumerator enumerator = null;
            mImageList.Images.Clear();
            try {
                enumerator = Module1.GetDefaultSymbolImageList().ImageList.Images.GetEnumerator();
                while (enumerator.MoveNext()) {
                    Image a = ((Image)(enumerator.Current));
                    mImageList.Images.Add(a);
                }

            }
            finally {
                // The enumerator is disposed when it implements IDisposable, even if adding an
                // image throws.
                System.IDisposable disposable = enumerator as IDisposable;
                if (!(disposable is null)) {
                    disposable.Dispose();
                }
            }
        }
    }
}
