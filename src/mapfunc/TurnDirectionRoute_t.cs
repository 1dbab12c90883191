/*
 * Holds one turn instruction of a route as preformatted strings, with its waypoint tag and route
 * index, so a list box can show it through ToString. The turn image is attached later by
 * SetTurnImage and stays null until then.
 */
using bc;
using System.Windows.Forms;
using System.Drawing;

namespace mapfunc
{
	/// <summary>
	/// This class is used to store the printable turn directions along a Route_t.
	/// It is primarily meant to be displayed in a list box.
	/// </summary>
	class TurnDirectionRoute_t
	{
		private WaypointTag_t mTag;
		private string mText;
		private string mLegTimeString;
		private string mLegLengthString;
		private string mTotalDistanceString;
		private string mBearing;
		private Image mTurnImage;
		private int mRouteIndex;

		public TurnDirectionRoute_t( WaypointTag_t mTag
											, string aText
											, string aLegTimeString
											, string aLegLengthString
											, string aTotalDistanceString
											, string aBearing
											, int aRouteIndex
										)
		{
			// The parameter has the same name as the field, so "this." is needed to assign the
			// field rather than the parameter to itself.
			this.mTag = mTag;
			mText = aText;
			mLegTimeString = aLegTimeString;
			mLegLengthString = aLegLengthString;
			mTotalDistanceString = aTotalDistanceString;
			mBearing = aBearing;
			mRouteIndex = aRouteIndex;
		}

		public override string ToString()
		{
			// For example, "Turn left", "5 min", "2 km", "10 km" and "N" give "Turn left, 5 min, 2
			// km, 10 km, N".
			string aString = string.Format( "{0}, {1}, {2}, {3}, {4}", mText, mLegTimeString, mLegLengthString, mTotalDistanceString, mBearing );
			return aString;
		}
		
		public unsafe void SetTurnImage( gdi.GdiPlusImage_t* aTurnImage)
		{
			mTurnImage = Module1.ToImage( aTurnImage );
		}

		public WaypointTag_t WaypointTag
		{
			get
			{
				return mTag;
			}
		}

		public string Description
		{
			get
			{
				// No description is stored here; each read goes through the waypoint tag.
				return mTag.Description;
			}
		}

		public string Text
		{
			get
			{
				return mText;
			}
		}

		public string LegTimeString
		{
			get
			{
				return mLegTimeString;
			}
		}

		public string LegLengthString
		{
			get
			{
				return mLegLengthString;
			}
		}

		public string TotalDistanceString
		{
			get
			{
				return mTotalDistanceString;
			}
		}
		

		public string Bearing
		{
			get
			{
				return mBearing;
			}
		}

		public Image TurnImage
		{
			get
			{	
				return mTurnImage;
			}
		}

		public int RouteIndex
		{
			get
			{
				return mRouteIndex;
			}
		}
	}
}
