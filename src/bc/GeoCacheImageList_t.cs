/*
 * Builds a 24×24, 32-bit ImageList of fourteen geocache type icons taken from the second resource
 * manager, and maps geocache type and container size text to integer indexes. Type names map to
 * positions in that list, so GeoCacheTypeImageIndex and the order of the Add calls in the
 * constructor must change together. Both lookups lower-case their input first, so matching ignores
 * case.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    internal class GeoCacheImageList_t : Native.Singleton_t<GeoCacheImageList_t>
    {
        private System.Windows.Forms.ImageList mGeoCacheTypeImageList;
        
        public int GeoCacheContainerIndex(string aSize)
        {
            // Matching is on the lower-cased text, so "Micro" and "MICRO" both give 1; a null
            // aSize throws at ToLower.
            int index = -1;
            string size = null;
            size = aSize.ToLower();
            switch (size) {
                case "micro":
                    index = 1;
                    break;
                case "small":
                    index = 2;
                    break;
                case "regular":
                    index = 3;
                    break;
                case "large":
                    index = 4;
                    break;
                // "other" and "virtual" share index 5, and any size not listed falls to 0 rather
                // than -1, so this method never returns -1.
                case "other":
                    index = 5;
                    break;
                case "virtual":
                    index = 5;
                    break;

                default:
                    index = 0;
                    break;
            }

            return index;
        }
        
        public int GeoCacheTypeImageIndex(string aType)
        {
            int index = -1;
            string type = null;
            // Lower-casing first means "Multi-Cache" becomes "multi-cache" and gives 1, the
            // position of the "Multi" image added second in the constructor.
            type = aType.ToLower();
            switch (type) {
                case "traditional cache":
                    index = 0;
                    break;
                case "multi-cache":
                    index = 1;
                    break;
                case "webcam cache":
                    index = 2;
                    break;
                case "virtual cache":
                    index = 3;
                    break;
                case "letterbox hybrid":
                    index = 4;
                    break;
                case "unknown cache":
                    index = 5;
                    break;
                case "wherigo cache":
                    index = 6;
                    break;
                case "mega-event cache":
                    index = 7;
                    break;
                case "gps adventures exhibit":
                    index = 8;
                    break;
                case "earthcache":
                    index = 9;
                    break;
                case "project ape cache":
                    index = 10;
                    break;
                case "event cache":
                    index = 11;
                    break;
                case "cache in trash out event":
                    index = 12;
                    break;
                case "locationless (reverse) cache":
                    index = 13;
                    break;

                // Unlisted types give -1, which is not a valid image index, so callers must check
                // for it before indexing GeoCacheTypeImageList.
                default:
                    index = -1;
                    break;
            }

            return index;
        }
        
        public System.Windows.Forms.ImageList GeoCacheTypeImageList
        {
            get {
                System.Windows.Forms.ImageList a = mGeoCacheTypeImageList;
                return a;
            }
        }
        
        /// <summary>
        /// Private, so no other class can construct it directly.
        /// </summary>
        private GeoCacheImageList_t()
        {
            this.mGeoCacheTypeImageList = new System.Windows.Forms.ImageList();
            // Images are looked up by name on this resource manager; each Add appends, so the Nth
            // call below becomes index N-1 (Traditional 0, Locationless 13), matching
            // GeoCacheTypeImageIndex.
            Native.ResManagerBase_t a = null;
            a = Module1.GetResManager2();
            Size temp_0 = new Size(24, 24);
            mGeoCacheTypeImageList.ImageSize = temp_0;
            Color temp_1 = Color.Transparent;
            mGeoCacheTypeImageList.TransparentColor = temp_1;
            mGeoCacheTypeImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Traditional"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Multi"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Webcam"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Virtual"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Letterbox_hybrid"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Mystery_puzzle"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Wherigo"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Mega"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Gps_adventures_maze_exhibit"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Earthcache"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Project_ape"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Event"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Cache_in_trash_out_event"));
            this.mGeoCacheTypeImageList.Images.Add(a.Image("Locationless"));
        }
    }
}
