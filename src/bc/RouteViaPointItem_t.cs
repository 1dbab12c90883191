/*
 * Holds one via point of a route: a native waypoint id behind a handle, a position, a name, and
 * formatted leg and total strings. It also keeps the total distance as a number, a list of
 * trip-data string portions with a flag saying whether trip data is set, a shaping-point flag, an
 * image holder and a via index. Every public member is a get-only property over a field, and
 * nothing here writes them except ReleaseResources. Dispose(true) drops two references, then
 * disposes the image holder and then the waypoint id handle. Each step is guarded so the later
 * ones still run if an earlier one throws.
 */
using bc;
using gdb;
using Native;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class RouteViaPointItem_t : IDisposable
    {
        /// <summary>
        /// The item owns this native waypoint id handle. WaypointId hands out a raw pointer
        /// obtained from it, and Dispose(bool) disposes it last.
        /// </summary>
        private readonly NativeWaypointIdHandle mWaypointId;

        private PositionTag_t mPosition;

        private string mPositionString;

        private string mName;

        private string mLegTimeString;

        private string mLegLengthString;

        private string mTotalTimeString;

        /// <summary>
        /// The distance is kept as a double beside mTotalDistanceString, so callers can compute
        /// with it without parsing the text.
        /// </summary>
        private double mTotalDistance;

        private string mTotalDistanceString;

        private string mHeadingString;

        private string mElevationString;

        private string mAscentString;

        private string mDescentString;

        private List<TripDataStringPortion_t> mTripDataStringPortionList;

        private bool mTripDataIsSet;

        private bool mIsShapingPoint;

        private readonly ImageHolder mImage;

        private int mViaIndex;

        /// <summary>
        /// Only the name is shown, so a list of via points displays by name. An unset name yields
        /// null.
        /// </summary>
        public override string ToString()
        {
            string text = this.mName;
            return text;
        }

        public List<TripDataStringPortion_t> TripDataStringPortionList
        {
            get
            {
                // Returns the stored list itself, not a copy, so changes made by a caller are seen
                // by this item. After Dispose it returns null.
                List<TripDataStringPortion_t> tList = this.mTripDataStringPortionList;
                return tList;
            }
        }

        public bool TripDataIsSet
        {
            // U1 marshals the bool as a single byte for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag = this.mTripDataIsSet;
                return flag;
            }
        }

        public bool IsShapingPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag = this.mIsShapingPoint;
                return flag;
            }
        }

        public unsafe WaypointId_t* WaypointId
        {
            get
            {
                // The pointer comes from the handle's dereference operator, and the handle itself
                // is disposed in Dispose(bool).
                WaypointId_t* pointer = NativeWaypointIdHandle.op_PointerDereference(this.mWaypointId);
                return pointer;
            }
        }

        public PositionTag_t Position
        {
            get
            {
                PositionTag_t tTag = this.mPosition;
                return tTag;
            }
        }

        public string PositionString
        {
            get
            {
                string text = this.mPositionString;
                return text;
            }
        }

        public string Name
        {
            get
            {
                string text = this.mName;
                return text;
            }
        }

        public string LegTimeString
        {
            get
            {
                string text = this.mLegTimeString;
                return text;
            }
        }

        public string LegLengthString
        {
            get
            {
                string text = this.mLegLengthString;
                return text;
            }
        }

        public string TotalTimeString
        {
            get
            {
                string text = this.mTotalTimeString;
                return text;
            }
        }

        public double TotalDistance
        {
            get
            {
                double num = this.mTotalDistance;
                return num;
            }
        }

        public string TotalDistanceString
        {
            get
            {
                string text = this.mTotalDistanceString;
                return text;
            }
        }

        public string HeadingString
        {
            get
            {
                string text = this.mHeadingString;
                return text;
            }
        }

        public string ElevationString
        {
            get
            {
                string text = this.mElevationString;
                return text;
            }
        }

        public string AscentString
        {
            get
            {
                string text = this.mAscentString;
                return text;
            }
        }

        public string DescentString
        {
            get
            {
                string text = this.mDescentString;
                return text;
            }
        }

        public Image Image
        {
            get
            {
                Image image = this.mImage.Get();
                return image;
            }
        }

        public int ViaIndex
        {
            get
            {
                int num = this.mViaIndex;
                return num;
            }
        }

        /// <summary>
        /// The item owns no managed resources of its own: it lets go of what it refers to.
        /// </summary>
        private void ReleaseResources()
        {
            // Afterwards Position and TripDataStringPortionList return null. The strings, flags,
            // image holder and waypoint handle are not touched here.
            mPosition = null;
            mTripDataStringPortionList = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // With flag false nothing is released, so only the public Dispose() cleans up.
            if (!flag)
            {
                return;
            }
            try
            {
                this.ReleaseResources();
            }
            finally
            {
                // The nested finally makes sure the waypoint handle is disposed even if disposing
                // the image holder throws.
                try
                {
                    ((IDisposable)this.mImage).Dispose();
                }
                finally
                {
                    ((IDisposable)this.mWaypointId).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after Dispose(true) keeps the GC from running any finalizer
            // on an item that is already disposed.
            GC.SuppressFinalize(this);
        }
    }
}
