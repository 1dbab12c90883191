using System;

namespace bc
{
	/// <summary>
	/// The constructor and release of the geocache balloon: it shows the cache's name and sits at
	/// the cache's waypoint, following it when the waypoint moves.
	/// </summary>
	partial class SimpleGeoCacheProperties_t
	{
		public SimpleGeoCacheProperties_t(WaypointTag_t aWaypoint)
			: base(null, aWaypoint.GeoCache)
		{
			mWaypoint = aWaypoint;
			mGeoCache = aWaypoint.GeoCache;
			mWaypoint.PositionChanged += HandlePositionChanged;
		}

		private void ReleaseResources()
		{
			if (mWaypoint != null)
			{
				mWaypoint.PositionChanged -= HandlePositionChanged;
			}
		}
	}
}
