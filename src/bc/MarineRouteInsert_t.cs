/*
 * A route insert that turns off dragging and the popup list, does nothing on Finish, and owns its
 * closest leg.
 */
using System;

namespace bc
{
	internal partial class MarineRouteInsert_t : RouteInsert_t
	{
		private readonly Gps_Route_Leg_t mClosestLeg;
		public override bool SupportsDragging()
		{
			bool result = false;
			return result;
		}

		public override bool DisplayPopupList()
		{
			bool result = false;
			return result;
		}

		public override void Finish()
		{
		}
		protected override void Dispose(bool aIsSafe)
		{
			if (aIsSafe)
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					// The nested finally blocks dispose the closest leg even if ReleaseManaged or
					// the base disposal throws. The leg is only disposed on this path.
					try
					{
						base.Dispose(aIsSafe);
					}
					finally
					{
						((IDisposable)mClosestLeg).Dispose();
					}
				}
			}
			else
			{
				base.Dispose(aIsSafe);
			}
		}
	}
}
