/*
 * Holds one route point's data in native handles: its id, fuel, layover, travel, departure and
 * arrival times, speed, calculated times, distance to the next point and profile id. Each display
 * time prefers a time the user entered, meaning a slot whose Qm flag is set, and falls back to the
 * calculated time. The *IsSet properties test the flags on those slots. Dispose releases every
 * handle in a fixed order, with the waypoint id last.
 */
using System;

namespace bc
{
	internal partial class RouteWaypointTag_t : IDisposable
	{
		public unsafe gdb.WaypointId_t* WaypointId
		{
			// Returns the raw pointer and leaves ownership with mWaypointId, so the pointer must
			// not be used after this tag is disposed.
			get { return Native.NativeWaypointIdHandle.op_PointerDereference(mWaypointId); }
		}

		public unsafe Globals.Time_t* ArrivalTimeForDisplay
		{
		    get
		    {
                Globals.Time_t* time = null;
				// Get() is checked first, so an empty arrival handle goes straight to the
				// calculated time. For example, with no arrival slot, or a slot whose Qm flag is
				// clear, the caller gets the calculated arrival pointer.
				if (mArrivalTime.Get() != null && Module1.IsQmFlagSet((Globals.NativeSlotBase*)mArrivalTime.op_MemberSelection()))
				    time = Module1.GetSlotTime((Globals.NativeSlotBase*)mArrivalTime.op_MemberSelection());
		        else
		            time = Native.NativeCalculatedTimeHandle.op_PointerDereference(mCalculatedArrivalTime);
		        return time;
		    }
		}

		public unsafe Globals.Time_t* DepartureTimeForDisplay
		{
		    get
		    {
                Globals.Time_t* time = null;
				// Same rule as ArrivalTimeForDisplay, using the departure slot and the calculated
				// departure time.
				if (mDepartureTime.Get() != null && Module1.IsQmFlagSet((Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection()))
				    time = Module1.GetSlotTime((Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection());
		        else
		            time = Native.NativeCalculatedTimeHandle.op_PointerDereference(mCalculatedDepartureTime);
		        return time;
		    }
		}

		public unsafe Globals.Time_t* CalculatedArrivalTime
		{
		    get
		    {
		        return Native.NativeCalculatedTimeHandle.op_PointerDereference(mCalculatedArrivalTime);
		    }
		}

		public unsafe double DistanceToNextWaypoint
		{
		    get
		    {
				// The handle's object is read as a DepthSource, and the double is read through the
				// pointer that GetDoubleValue returns.
				return *Module1.GetDoubleValue((Globals.DepthSource*)mDistanceToNextWaypoint.op_MemberSelection());
		    }
		    set
		    {
				// Passes the address of the value parameter, so 12.5 is handed over as a pointer
				// to a copy of 12.5.
				Module1.SetDoubleValue((Globals.DepthSource*)mDistanceToNextWaypoint.op_MemberSelection(), &value);
		    }
		}

		public bool IsShapingPoint
		{
		    get
		    {
		        return mIsShapingPoint;
		    }
		}

		public unsafe bool TripDataIsSet
		{
		    get
		    {
                // The || stops at the first set flag: when the arrival flag is set, neither the
                // departure slot nor the layover flag is read.
                return Module1.IsQmFlagSet((Globals.NativeSlotBase*)mArrivalTime.op_MemberSelection()) ||
				       Module1.IsQmFlagSet((Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection()) ||
				       Module1.IsFlagSet((Globals.FlagHolder*)mLayoverTime.op_MemberSelection());
		    }
		}

		/// <summary>
		/// True when fuel on board or a full tank has been entered for this point.
		/// </summary>
		public unsafe bool FuelIsSet
		{
			get
			{
				return FuelOnBoard.HasValue || FullTank;
			}
		}

		/// <summary>
		/// True when a layover or a departure time has been entered for this point.
		/// </summary>
		public unsafe bool LayoverIsSet
		{
			get
			{
				// Each handle is tested for null before its flag is read, so an empty departure or
				// layover handle counts as not set.
				return (mDepartureTime.Get() != null && Module1.IsQmFlagSet((Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection())) ||
				       (mLayoverTime.op_MemberSelection() != null && Module1.IsFlagSet((Globals.FlagHolder*)mLayoverTime.op_MemberSelection()));
			}
		}

		/// <summary>
		/// True when a speed to the next point has been entered for this point.
		/// </summary>
		public unsafe bool SpeedIsSet
		{
			get
			{
				return Speed.HasValue;
			}
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// Each try/finally nests the next Dispose, so every later handle is still disposed
				// when an earlier call throws. If more than one throws, the exception thrown last
				// is the one that propagates. Dispose(false) does nothing.
				try
				{
					ReleaseNative();
				}
				finally
				{
					try
					{
						((IDisposable)mRouteWaypointProfileId).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)mDistanceToNextWaypoint).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable)mCalculatedDepartureTime).Dispose();
							}
							finally
							{
								try
								{
									((IDisposable)mCalculatedArrivalTime).Dispose();
								}
								finally
								{
									try
									{
										((IDisposable)mSpeed).Dispose();
									}
									finally
									{
										try
										{
											((IDisposable)mArrivalTime).Dispose();
										}
										finally
										{
											try
											{
												((IDisposable)mDepartureTime).Dispose();
											}
											finally
											{
												try
												{
													((IDisposable)mTravelTime).Dispose();
												}
												finally
												{
													try
													{
														((IDisposable)mLayoverTime).Dispose();
													}
													finally
													{
														try
														{
															((IDisposable)mFuelOnBoard).Dispose();
														}
														finally
														{
															try
															{
																((IDisposable)mFullTank).Dispose();
															}
															finally
															{
																((IDisposable)mWaypointId).Dispose();
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only this field is not readonly. The handle fields are readonly, so they are assigned
		/// only in a constructor, although the objects each handle points to can still be replaced
		/// through the handle.
		/// </summary>
		private bool mIsShapingPoint;
		private readonly Native.NativeWaypointIdHandle mWaypointId;
		private readonly Native.NativeFullTankHandle mFullTank;
		private readonly Native.NativeQuantityHandle mFuelOnBoard;
		private readonly Native.NativeDurationHandle mLayoverTime;
		private readonly Native.NativeDurationHandle mTravelTime;
		private readonly Native.NativeTimeHandle mDepartureTime;
		private readonly Native.NativeTimeHandle mArrivalTime;
		private readonly Native.NativeQuantityHandle mSpeed;
		private readonly Native.NativeCalculatedTimeHandle mCalculatedArrivalTime;
		private readonly Native.NativeCalculatedTimeHandle mCalculatedDepartureTime;
		private readonly Native.NativeQuantityHandle mDistanceToNextWaypoint;
		private readonly Native.NativeProfileIdHandle mRouteWaypointProfileId;
	}
}
