using System;

namespace bc
{
	/// <summary>
	/// The planning values a user enters at a via point (the route planning entry), each kept in
	/// its native value with the value's set flag: the layover (a duration, or a departure time),
	/// the fuel (an amount on board in litres, or a full tank) and the speed to the next point in
	/// metres per second. Null (or false) is a value not entered. The route's store takes them into
	/// its native points through WritePlanningValues.
	/// </summary>
	internal partial class RouteWaypointTag_t
	{
		/// <summary>
		/// The layover entered at this point; null when none.
		/// </summary>
		public unsafe TimeSpan? LayoverTime
		{
			get
			{
				Globals.TimeSpan_t* lLayover = mLayoverTime.op_MemberSelection();
				return Module1.IsFlagSet((Globals.FlagHolder*)lLayover) ? Module1.ToManagedTimeSpan(lLayover) : (TimeSpan?)null;
			}
			set
			{
				Globals.TimeSpan_t* lLayover = mLayoverTime.op_MemberSelection();
				if (value.HasValue)
				{
					Globals.TimeSpan_t lSpan;
					Module1.AddTimeSpanTo((Globals.LayoverDuration*)lLayover, Module1.SetTimeSpanSeconds(&lSpan, value.Value));
				}
				else
				{
					Module1.ClearDoubleValue((Globals.DepthSource*)lLayover);
				}
			}
		}

		/// <summary>
		/// The departure time (UTC) entered at this point; null when none.
		/// </summary>
		public unsafe DateTime? DepartureTime
		{
			get
			{
				Globals.NativeSlotBase* lTime = (Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection();
				return Module1.IsQmFlagSet(lTime) ? Module1.TimeToDateTime(Module1.GetSlotTime(lTime)) : (DateTime?)null;
			}
			set
			{
				if (value.HasValue)
				{
					Globals.Time_t lTime;
					Module1.AssignTime(mDepartureTime.op_MemberSelection(), Module1.SetTimeFromUtc(&lTime, value.Value));
				}
				else
				{
					Module1.ResetTimeWrapper(mDepartureTime.op_MemberSelection());
				}
			}
		}

		/// <summary>
		/// The tank is filled at this point (to the boat's capacity).
		/// </summary>
		public unsafe bool FullTank
		{
			get
			{
				return Module1.IsFlagSet((Globals.Flag*)mFullTank.op_MemberSelection());
			}
			set
			{
				if (value)
				{
					Module1.AssignOptionalBoolFlag(mFullTank.op_MemberSelection(), &value);
				}
				else
				{
					Module1.ResetFlag(mFullTank.op_MemberSelection());
				}
			}
		}

		/// <summary>
		/// The fuel on board (litres) entered at this point; null when none.
		/// </summary>
		public double? FuelOnBoard
		{
			get { return GetQuantity(mFuelOnBoard); }
			set { SetQuantity(mFuelOnBoard, value); }
		}

		/// <summary>
		/// The speed to the next point (metres per second) entered at this point; null when none.
		/// </summary>
		public double? Speed
		{
			get { return GetQuantity(mSpeed); }
			set { SetQuantity(mSpeed, value); }
		}

		/// <summary>
		/// Writes the values entered here into the route's native point aPoint (a new one, whose
		/// values are not set) through the point's setters: the layover, the departure time, the full
		/// tank, the fuel on board (at +280) and the speed (at +296).
		/// </summary>
		internal unsafe void WritePlanningValues(gdb.RouteWaypoint_t* aPoint)
		{
			if (LayoverTime.HasValue)
			{
				Module1.SetRouteLayoverTime(aPoint, mLayoverTime.op_MemberSelection());
			}
			if (DepartureTime.HasValue)
			{
				Module1.SetDepartureTime(aPoint, Module1.GetSlotTime((Globals.NativeSlotBase*)mDepartureTime.op_MemberSelection()));
			}
			Module1.SetFullTankFromWaypoint(aPoint, mFullTank.op_MemberSelection());
			if (FuelOnBoard.HasValue)
			{
				Module1.AssignDoubleValue(Module1.GetWaypointFieldAt280(aPoint), (double*)mFuelOnBoard.op_MemberSelection());
			}
			if (Speed.HasValue)
			{
				Module1.AssignDoubleValue(Module1.GetWaypointFieldAt296(aPoint), (double*)mSpeed.op_MemberSelection());
			}
		}

		private static unsafe double? GetQuantity(Native.NativeQuantityHandle aQuantity)
		{
			Globals.DepthSource* lValue = (Globals.DepthSource*)aQuantity.op_MemberSelection();
			return Module1.IsFlagSet((Globals.FlagHolder*)lValue) ? *Module1.GetDoubleValue(lValue) : (double?)null;
		}

		private static unsafe void SetQuantity(Native.NativeQuantityHandle aQuantity, double? aValue)
		{
			Globals.DepthSource* lValue = (Globals.DepthSource*)aQuantity.op_MemberSelection();
			if (aValue.HasValue)
			{
				double lAmount = aValue.Value;
				Module1.SetDoubleValue(lValue, &lAmount);
			}
			else
			{
				Module1.ClearDoubleValue(lValue);
			}
		}
	}
}
