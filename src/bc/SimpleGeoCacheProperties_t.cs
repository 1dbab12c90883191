/*
 * A balloon whose Position is stored on the waypoint when one is set, and otherwise in its own
 * mPosition, which hides the base field. The overriding setter stores the value with no change
 * check and raises no event. HandlePositionChanged passes another object's PositionChanged on as
 * this control's.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	partial class SimpleGeoCacheProperties_t : SimpleBalloonControl_t
	{
		GeoCacheTag_t mGeoCache;
		WaypointTag_t mWaypoint;
		new PositionTag_t mPosition;

		public GeoCacheTag_t GeoCache
		{
			get { return mGeoCache; }
		}

		public WaypointTag_t Waypoint
		{
			get { return mWaypoint; }
		}

		public override PositionTag_t Position
		{
			get 
			{
				if (mWaypoint != null)
					return mWaypoint.Position;
				else
					return mPosition;
			}
			set 
			{
				if (mWaypoint != null)
					mWaypoint.Position = value;
				else
					mPosition = value;
			}
		}

		private void HandlePositionChanged(object aSender, EventArgs aArgs)
		{
			raise_PositionChanged(aSender, aArgs);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
