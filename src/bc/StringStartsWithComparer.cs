/*
 * Compares two objects by their strings, ignoring case under the current culture, and treats x as
 * equal to y when x starts with y.
 */
using System;
using System.Collections;

namespace bc
{
	class StringStartsWithComparer : IComparer
	{
		public StringStartsWithComparer()
		{
		}
		
		public virtual Int32 Compare(object x, object y)
		{
		string xValue = null;
		string yValue = null;
			
			xValue = null;
			yValue = null;
			xValue = x.ToString();
			yValue = y.ToString();
			// So "Springfield" against "spr" gives 0, while the reversed order does not.
			if (xValue.StartsWith(yValue, StringComparison.CurrentCultureIgnoreCase) == true)
				return 0;
			else
				return String.Compare(xValue, yValue, StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
