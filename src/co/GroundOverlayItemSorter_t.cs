/*
 * Orders ListView items by the text of one column and then another, comparing two texts as
 * integers when both parse and as strings otherwise.
 */
using System;
using System.Windows.Forms;

namespace co
{
	internal class GroundOverlayItemSorter_t : System.Collections.IComparer
	{
		private int mFirstCol;
		private int mSecondCol;

		public GroundOverlayItemSorter_t (ColumnHeader aFirstColumnToCompare, ColumnHeader aSecondColumnToCompare)
		{
			// The display indexes are read once here and then used as sub-item indexes in Compare.
			mFirstCol = aFirstColumnToCompare.DisplayIndex;
            mSecondCol = aSecondColumnToCompare.DisplayIndex;
		}


		public virtual int Compare (object x, object y)
		{
			ListViewItem lFirstListViewItem = null;
			ListViewItem lSecondListViewItem = null;
			lSecondListViewItem = (ListViewItem)x;
			lFirstListViewItem = (ListViewItem)y;
            int lResult;

            // An item lacking either column makes the result -1, whichever side it is on.
            if (lSecondListViewItem.SubItems.Count <= mFirstCol ||
                lSecondListViewItem.SubItems.Count <= mSecondCol ||
                lFirstListViewItem.SubItems.Count <= mFirstCol ||
                lFirstListViewItem.SubItems.Count <= mSecondCol)
            {
                // this is a sketchy fix but it keeps an exception from happening
                lResult = -1;
            }
            else
            {
                // sort by the first column
                lResult = NumericalOrder(lSecondListViewItem.SubItems[mFirstCol].Text,
                                lFirstListViewItem.SubItems[mFirstCol].Text);
                // sort by the second column if the first column has the same value
                if (lResult == 0) 
                {
                    lResult = NumericalOrder(lSecondListViewItem.SubItems[mSecondCol].Text,
                                     lFirstListViewItem.SubItems[mSecondCol].Text);
                }
            }
            
			return lResult;
		}

		private int AlphabeticalOrder (string x, string y)
		{
			// string.Compare with two arguments uses the current culture.
			return string.Compare(x,y);
		}

		/// <summary>
		/// When both texts parse, the result is the difference of the values, so "9" against "10"
		/// gives -1 and 9 sorts first, where string comparison would put "10" first. If either text
		/// fails to parse, both are compared as strings.
		/// </summary>
		private int NumericalOrder (string x, string y)
		{
			int lResult;
			bool lSuccess;//  for int.TryParse
			int lY;
			int lX;

			lSuccess = Int32.TryParse(x, out lX);
			if(lSuccess)
			{
				lSuccess = Int32.TryParse(y,out lY);

				if(lSuccess)
				{
					lResult = lX -lY;
				}
				else
				{
					lResult = AlphabeticalOrder(x,y);
				}
			}
			else
			{
				lResult = AlphabeticalOrder(x,y);
			}
			return lResult;
		}
	}
}
