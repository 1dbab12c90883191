/*
 * Pairs a display feature type with an item type, kept as Int32 values cast from the two enums at
 * construction and exposed read-only.
 */
using System;

using std;
using clr;
using wm6;
using mpl;
using map;

namespace BaseCampMobile
{
    class Types_t
    {
        public Types_t(DisplayFeature_t.DisplayFeatureType_t aDisplayFeatureType, Items_t aItemType)
        {
            mDisplayFeatureType = (int)aDisplayFeatureType;
            mItemType = (int)aItemType;
        }

        public Int32 DisplayFeatureType
        {
            get { return mDisplayFeatureType; }
        }

        public Int32 ItemType
        {
            get { return mItemType; }
        }

        private Int32 mDisplayFeatureType;
        private Int32 mItemType;
    }

}
