/*
 * Holds one stop of a route plan, built from a route via point. Callers fill in the per-leg values
 * (speed, fuel flow, fuel used, fuel at arrival and departure, running totals) and the warning
 * flags through the setters. Name, position, depth and distance to the next point are read through
 * the via point on each access instead of being stored. Each string property formats its value
 * through the DataBindingConverter_t singleton, or returns blank where the value has no meaning:
 * leg and departure values at the last stop, arrival values at the first. The stop owns two
 * handles holding native copies of the via point's times, plus a vector and two time trackers, and
 * Dispose releases all of them.
 */
using System;
using System.Runtime.InteropServices;
using Native;
using geo;

namespace bc
{
    internal class RoutePlanningWaypoint_t : IDisposable
    {
        /// <summary>
        /// Index, tag and the first/last flags come from the constructor. IsLastPoint alone can be
        /// changed later, which changes which strings come out blank.
        /// </summary>
        private int mIndex;
        private RouteWaypointTag_t mRouteWaypointTag;
        private bool mIsLastPoint;
        private bool mIsFirstPoint;
        /// <summary>
        /// Owned by this stop and disposed in Dispose, as are the two time trackers below.
        /// </summary>
        private readonly Vector mVectorToNextPoint;
        /// <summary>
        /// The leg values start at zero, except speed and departure fuel, which the constructor
        /// seeds from the via point. They change only through their property setters.
        /// </summary>
        private double mSpeedToNextPoint;
        private double mFuelFlowToNextPoint;
        private double mFuelUsedToNextPoint;
        private double mFuelInTankAtArrival;
        private double mFuelInTankAtDeparture;
        /// <summary>
        /// Each handle wraps a native copy made by CopyTime, or a null pointer when the via point
        /// had no such time. The time strings treat null as unknown and show blank.
        /// </summary>
        private readonly NativeCalculatedTimeHandle mArrivalTime;
        private readonly NativeCalculatedTimeHandle mDepartureTime;
        private double mTotalFuelUsed;
        private double mTotalDistance;
        private readonly CumulativeTimeTracker mTotalTimeTaken;
        private readonly CumulativeTimeTracker mTimeToNextPoint;
        /// <summary>
        /// The warning flags are plain state set by callers; nothing in this class computes them.
        /// </summary>
        private bool mFuelWarning;
        private bool mTimeWarning;

        /// <summary>
        /// The stop at aIndex of a plan, for the route's via point aRouteWaypointTag. Its arrival
        /// and departure times are copies of the via point's (entered, else calculated) times; a
        /// time the via point does not hold stays unknown (an empty handle). Its speed to the next point
        /// and its fuel at departure are the speed and the fuel on board entered at the via point,
        /// where they were. The leg vector and the time spans are the route calculation's and stay
        /// empty.
        /// </summary>
        public unsafe RoutePlanningWaypoint_t(int aIndex, RouteWaypointTag_t aRouteWaypointTag, bool aIsFirstPoint, bool aIsLastPoint)
        {
            mIndex = aIndex;
            mRouteWaypointTag = aRouteWaypointTag;
            mIsFirstPoint = aIsFirstPoint;
            mIsLastPoint = aIsLastPoint;
            mVectorToNextPoint = new Vector();
            // The times are copied, not referenced, so later changes to the via point's own time
            // values do not show in this stop.
            mArrivalTime = new NativeCalculatedTimeHandle(CopyTime(aRouteWaypointTag.ArrivalTimeForDisplay));
            mDepartureTime = new NativeCalculatedTimeHandle(CopyTime(aRouteWaypointTag.DepartureTimeForDisplay));
            mTotalTimeTaken = new CumulativeTimeTracker();
            mTimeToNextPoint = new CumulativeTimeTracker();
            // A via point with no entered speed gives 0 rather than an unknown value, so
            // SpeedToNextPointString formats zero instead of showing blank. FuelOnBoard seeds
            // departure fuel the same way.
            mSpeedToNextPoint = aRouteWaypointTag.Speed ?? 0.0;
            mFuelInTankAtDeparture = aRouteWaypointTag.FuelOnBoard ?? 0.0;
        }

        /// <summary>
        /// Returns null for null so a missing time stays unknown. Otherwise it allocates a block
        /// the size of Time_t through Module1.@new, copies the struct into it by value and hands
        /// the block to the caller, here a NativeCalculatedTimeHandle.
        /// </summary>
        private static unsafe Globals.Time_t* CopyTime(Globals.Time_t* aTime)
        {
            if (aTime == null)
            {
                return null;
            }
            Globals.Time_t* lCopy = (Globals.Time_t*)Module1.@new((uint)sizeof(Globals.Time_t));
            *lCopy = *aTime;
            return lCopy;
        }

        /// <summary>
        /// The stop's position within its plan, fixed at construction.
        /// </summary>
        public int Index
        {
            get { return mIndex; }
        }

        /// <summary>
        /// The bool accessors here are marshalled as one-byte values.
        /// </summary>
        public bool IsFirstPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mIsFirstPoint; }
        }
        /// <summary>
        /// The setter lets a caller mark or unmark this stop as the end of the plan after
        /// construction. This switches the departure, speed, fuel flow and fuel used strings
        /// between blank and formatted.
        /// </summary>
        public bool IsLastPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mIsLastPoint; }
            [param: MarshalAs(UnmanagedType.U1), In]
            set { mIsLastPoint = value; }
        }

        public RouteWaypointTag_t RouteWaypointTag
        {
            get { return mRouteWaypointTag; }
        }

        public unsafe string Name
        {
            get
            {
                // The waypoint is looked up by id on every read; nothing about it is cached in
                // this object.
                WaypointTag_t waypointTag = WaypointTag_t.Waypoint(mRouteWaypointTag.WaypointId);
                string a = waypointTag.Name;
                return a;
            }
        }

        /// <summary>
        /// The caller supplies the buffer a. The via point's waypoint is looked up by id, its
        /// Position indexer is given a, the indexer's result is discarded, and the same pointer a
        /// is returned.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe Position_t* get_Position(Position_t* a)
        {
            WaypointTag_t waypointTag = WaypointTag_t.Waypoint(mRouteWaypointTag.WaypointId);
            _ = waypointTag.Position[a];
            return a;
        }

        public double TotalFuelUsed
        {
            get { return mTotalFuelUsed; }
            set { mTotalFuelUsed = value; }
        }

        public string TotalFuelUsedString
        {
            get
            {
                // Unlike the leg strings, totals are formatted at every stop, first and last
                // included.
                string a = Singleton_t<DataBindingConverter_t>.Instance.ToLiquidVolumeString(mTotalFuelUsed);
                return a;
            }
        }
        public double TotalDistance
        {
            get { return mTotalDistance; }
            set { mTotalDistance = value; }
        }

        public string TotalDistanceString
        {
            get
            {
                string a = Singleton_t<DataBindingConverter_t>.Instance.ToDistanceString(mTotalDistance);
                return a;
            }
        }

        public double FuelInTankAtDeparture
        {
            get { return mFuelInTankAtDeparture; }
            set { mFuelInTankAtDeparture = value; }
        }

        public string FuelInTankAtDepartureString
        {
            get
            {
                string a;
                // Departure fuel is blank at the last stop because no leg leaves it. Every other
                // stop is formatted, including the zero a via point without fuel on board starts
                // with.
                if (mIsLastPoint)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Singleton_t<DataBindingConverter_t>.Instance.ToLiquidVolumeString(mFuelInTankAtDeparture);
                }
                return a;
            }
        }

        public double FuelInTankAtArrival
        {
            get { return mFuelInTankAtArrival; }
            set { mFuelInTankAtArrival = value; }
        }

        public string FuelInTankAtArrivalString
        {
            get
            {
                string a;
                // Arrival fuel is blank at the first stop. In a three-stop plan, stop 0 shows no
                // arrival fuel, stop 1 shows both, and stop 2 shows no departure fuel.
                if (mIsFirstPoint)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Singleton_t<DataBindingConverter_t>.Instance.ToLiquidVolumeString(mFuelInTankAtArrival);
                }
                return a;
            }
        }

        public unsafe string ArrivalTimeString
        {
            get
            {
                string a;
                // An unknown time (an empty handle) shows blank too.
                if (mIsFirstPoint || NativeCalculatedTimeHandle.op_PointerDereference(mArrivalTime) == null)
                {
                    a = string.Empty;
                }
                else
                {
                    // The pointer read from the handle is passed to FormatUtcTime. The null check
                    // above keeps an unknown time from reaching it.
                    a = Module1.FormatUtcTime(NativeCalculatedTimeHandle.op_PointerDereference(mArrivalTime));
                }
                return a;
            }
        }

        public unsafe string DepartureTimeString
        {
            get
            {
                string a;
                // Mirrors ArrivalTimeString: blank at the last stop, where no departure follows,
                // or when no departure time was copied.
                if (mIsLastPoint || NativeCalculatedTimeHandle.op_PointerDereference(mDepartureTime) == null)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Module1.FormatUtcTime(NativeCalculatedTimeHandle.op_PointerDereference(mDepartureTime));
                }
                return a;
            }
        }

        public double SpeedToNextPoint
        {
            get { return mSpeedToNextPoint; }
            set { mSpeedToNextPoint = value; }
        }

        public string SpeedToNextPointString
        {
            get
            {
                string a;
                // Speed, fuel flow and fuel used to the next point describe the leg leaving this
                // stop, so all three are blank at the last stop.
                if (mIsLastPoint)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Singleton_t<DataBindingConverter_t>.Instance.ToSpeedString(mSpeedToNextPoint);
                }
                return a;
            }
        }

        public double FuelFlowToNextPoint
        {
            get { return mFuelFlowToNextPoint; }
            set { mFuelFlowToNextPoint = value; }
        }

        public string FuelFlowToNextPointString
        {
            get
            {
                string a;
                if (mIsLastPoint)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Singleton_t<DataBindingConverter_t>.Instance.ToLiquidFlowString(mFuelFlowToNextPoint);
                }
                return a;
            }
        }

        public double DistanceToNextPoint
        {
            // Read straight from the via point on each access; unlike the other leg values, it has
            // no field or setter here.
            get { return mRouteWaypointTag.DistanceToNextWaypoint; }
        }

        public double FuelUsedToNextPoint
        {
            get { return mFuelUsedToNextPoint; }
            set { mFuelUsedToNextPoint = value; }
        }

        public string FuelUsedToNextPointString
        {
            get
            {
                string a;
                if (mIsLastPoint)
                {
                    a = string.Empty;
                }
                else
                {
                    a = Singleton_t<DataBindingConverter_t>.Instance.ToLiquidVolumeString(mFuelUsedToNextPoint);
                }
                return a;
            }
        }

        /// <summary>
        /// Fuel was entered at this point (shown in bold).
        /// </summary>
        public bool FuelAdded
        {
            get { return mRouteWaypointTag.FuelIsSet; }
        }

        /// <summary>
        /// A layover or departure time was entered at this point.
        /// </summary>
        public bool IsLayover
        {
            get { return mRouteWaypointTag.LayoverIsSet; }
        }

        /// <summary>
        /// A speed to the next point was entered at this point.
        /// </summary>
        public bool SpeedChanged
        {
            get { return mRouteWaypointTag.SpeedIsSet; }
        }

        public bool FuelWarning
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mFuelWarning; }
            [param: MarshalAs(UnmanagedType.U1), In]
            set { mFuelWarning = value; }
        }

        public bool TimeWarning
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mTimeWarning; }
            [param: MarshalAs(UnmanagedType.U1), In]
            set { mTimeWarning = value; }
        }

        public unsafe string DepthString
        {
            get
            {
                // Depth comes from the waypoint looked up by id on each read and is formatted by
                // the converter singleton.
                WaypointTag_t waypointTag = WaypointTag_t.Waypoint(mRouteWaypointTag.WaypointId);
                string a = Singleton_t<DataBindingConverter_t>.Instance.ToDepthString(waypointTag.Depth);
                return a;
            }
        }
        /// <summary>
        /// Empty, but Dispose still calls it first, before the owned members are disposed.
        /// </summary>
        public void ReleaseOwnedResources()
        {
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1), In] bool bDisposing)
        {
            // Only the disposing path releases anything; called with false, the method does
            // nothing.
            if (bDisposing)
            {
                // Each owned member is disposed inside the finally of the one before, so an
                // exception from one Dispose still lets the rest run. The order is the reverse of
                // construction.
                try
                {
                    ReleaseOwnedResources();
                }
                finally
                {
                    try
                    {
                        mTimeToNextPoint.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            mTotalTimeTaken.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mDepartureTime.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mArrivalTime.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        mVectorToNextPoint.Dispose();
                                    }
                                    finally
                                    {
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
            // Finalization is suppressed once the disposing path has run, following the standard
            // dispose pattern.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
