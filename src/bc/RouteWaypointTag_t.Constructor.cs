namespace bc
{
	/// <summary>
	/// The constructor and release of a route's via point made from a waypoint (a waypoint
	/// dropped on a route): the point refers to the waypoint by a copy of its id; its planning
	/// values (full tank, fuel on board, layover, times, speed) are not set (each held zeroed, its
	/// set flag clear, as TripDataIsSet and the planning values read them), and its calculated
	/// values are empty until the route is calculated.
	/// </summary>
	internal partial class RouteWaypointTag_t
	{
		public unsafe RouteWaypointTag_t(WaypointTag_t aWaypoint)
		{
			uint lIdCopy = 0;
			Module1.StoreWaypointId((NativeStd.WaypointIdRef*)&lIdCopy, aWaypoint.Id);

			mIsShapingPoint = false;
			mWaypointId = new Native.NativeWaypointIdHandle((gdb.WaypointId_t*)lIdCopy);
			mFullTank = new Native.NativeFullTankHandle((Globals.NativeFlag2*)Module1.NewZeroedBlock(4u));
			mFuelOnBoard = new Native.NativeQuantityHandle((Globals.NativeSlotBase*)Module1.NewZeroedBlock(16u));
			mLayoverTime = new Native.NativeDurationHandle((Globals.TimeSpan_t*)Module1.NewZeroedBlock(16u));
			mTravelTime = new Native.NativeDurationHandle();
			mDepartureTime = new Native.NativeTimeHandle((Globals.Vector2*)Module1.NewZeroedBlock(16u));
			mArrivalTime = new Native.NativeTimeHandle((Globals.Vector2*)Module1.NewZeroedBlock(16u));
			mSpeed = new Native.NativeQuantityHandle((Globals.NativeSlotBase*)Module1.NewZeroedBlock(16u));
			mCalculatedArrivalTime = new Native.NativeCalculatedTimeHandle();
			mCalculatedDepartureTime = new Native.NativeCalculatedTimeHandle();
			// The distance is a value the route calculation fills in: until then it reads 0 (a zeroed
			// quantity: the double at +0, its set flag at +8).
			mDistanceToNextWaypoint = new Native.NativeQuantityHandle((Globals.NativeSlotBase*)Module1.NewZeroedBlock(16u));
			mRouteWaypointProfileId = new Native.NativeProfileIdHandle((Globals.NativeProfileId*)null);
		}

		/// <summary>
		/// The handles release their native values themselves (Dispose, in order); the via point
		/// holds nothing else.
		/// </summary>
		private void ReleaseNative()
		{
		}
	}
}
