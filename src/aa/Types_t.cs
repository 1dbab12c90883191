/*
 * Stores a display feature type and an item type as plain ints, casting both enum arguments at
 * construction. The two read-only properties return those stored values.
 */
using map;
using mpl;

namespace aa
{
	class Types_t
	{
		private int mDisplayFeatureType;
		private int mItemType;

		public Types_t(DisplayFeature_t.DisplayFeatureType_t aDisplayFeatureType, Items_t aItemType)
		{
            mDisplayFeatureType = (int)aDisplayFeatureType;
            mItemType = (int)aItemType;
		}

		public int DisplayFeatureType
		{
			get
			{
				int lAnonymous = mDisplayFeatureType;
				return lAnonymous;
			}
		}

		public int ItemType
		{
			get
			{
				int lAnonymous = mItemType;
				return lAnonymous;
			}
		}
	}
}
