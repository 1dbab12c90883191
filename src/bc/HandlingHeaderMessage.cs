using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Tells whether a screen point falls on the column header of a list view in details view: the
	/// band above the first row (or, with no rows, one header height of the list's font).
	/// </summary>
	internal static class HandlingHeaderMessage
	{
		public static bool IsHeaderControlMessage(ListView aList, Point aScreenPoint)
		{
			if (aList == null || aList.View != View.Details || aList.HeaderStyle == ColumnHeaderStyle.None)
			{
				return false;
			}
			Point lPoint = aList.PointToClient(aScreenPoint);
			int lHeaderBottom = (aList.VirtualMode ? aList.VirtualListSize : aList.Items.Count) > 0
				? aList.GetItemRect(0).Top
				: aList.Font.Height + 8;
			return lPoint.Y >= 0 && lPoint.Y < lHeaderBottom && lPoint.X >= 0 && lPoint.X < aList.ClientSize.Width;
		}
	}
}
