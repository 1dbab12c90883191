/*
 * DropDownArrow_t maps the four arrow states, collapsed or expanded and hot or normal, to images
 * given to its constructor. ImageSubItem_t holds either a standalone Image or an ImageList with an
 * index. Neither class disposes the images it holds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms; 

namespace bc   
{
    internal class DropDownArrow_t
    {
        /// <summary>
        /// The numbers run in reverse of the declaration order, from eCollapsedHot = 0 to
        /// eExpandedNormal = 3, so casting an int picks by these values.
        /// </summary>
        public enum Type_t 
        {
            eExpandedNormal = 3,
            eExpandedHot    = 2,
            eCollapsedNormal= 1,
            eCollapsedHot   = 0
        } 

        /// <summary>
        /// The images are stored as given; a null image is returned as null.
        /// </summary>
        public DropDownArrow_t(Image aCollapsedHot, Image aCollapsedNormal, Image aExpandedHot, Image aExpandedNormal)
        {
            mCollapsedHot   =   aCollapsedHot;
            mCollapsedNormal=   aCollapsedNormal;
            mExpandedHot    =   aExpandedHot;
            mExpandedNormal =   aExpandedNormal;
        }
      
        public Image Image(Type_t aType)
        {
            // The default covers values outside the enum; for example (Type_t)7 returns the
            // expanded-normal image.
            Image returnIcon = mExpandedNormal;
            switch(aType)
            {
            case Type_t.eCollapsedHot:
                {
                    returnIcon  = mCollapsedHot;
                }
                break;
            case Type_t.eCollapsedNormal:
                {
                    returnIcon  = mCollapsedNormal;                    
                }
                break;                
            case Type_t.eExpandedHot:
                {
                    returnIcon  = mExpandedHot;
                }
                break;                
            case Type_t.eExpandedNormal:
                {
                    returnIcon  = mExpandedNormal;                    
                }
                break;
            }
            return returnIcon;
        }

        private Image mCollapsedHot;
        private Image mCollapsedNormal;
        private Image mExpandedHot;
        private Image mExpandedNormal;
    }

    internal class ImageSubItem_t
    {
        /// <summary>
        /// Image form: the list is null and the index 0. Because 0 is also a valid list index,
        /// callers tell the forms apart by checking ImageList for null.
        /// </summary>
        public ImageSubItem_t (Image aImage)
        {
            mImageList  =   null;
            mImageIndex =   0;
            mImage      =   aImage;
        }

        /// <summary>
        /// List form: Image is null, and the index is stored unchecked against the list's size.
        /// </summary>
        public ImageSubItem_t(ImageList aImageList, int aImageIndex)
        {
            mImageList  =   aImageList;
            mImageIndex =   aImageIndex;
            mImage      =   null;
        }

        public ImageList ImageList
        {
            get
            {
                return mImageList;
            }
        }

        public int ImageIndex
        {
            get
            {
                return mImageIndex;
            }
        }

        public Image Image
        {
            get
            {
                return mImage;
            }
        }

        private ImageList   mImageList;
        private int         mImageIndex;
        private Image       mImage;
    }
}
