/*
 * Holds one row of a route listing: a waypoint tag, a position, formatted strings for leg time and
 * length, totals, heading, elevation, ascent and descent, a turn image held through an
 * ImageHolder, and a route index. Every public member is a get-only property over a field. No
 * member here assigns the fields except ReleaseResources, which clears two of them. ToString joins
 * five of the strings into a one-line summary. Dispose() follows the standard pattern:
 * Dispose(true) clears references, then disposes the image holder, and then finalization is
 * suppressed.
 */
using bc;
using Native;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class RouteLineItem_t : IDisposable
    {
        private WaypointTag_t mTag;

        private PositionTag_t mPosition;

        private string mPositionString;

        private string mText;

        private string mLegTimeString;

        private string mLegLengthString;

        private string mTotalTimeString;

        private string mTotalDistanceString;

        private string mHeadingString;

        private string mElevationString;

        private string mAscentString;

        private string mDescentString;

        /// <summary>
        /// The item owns this holder and disposes it in Dispose(bool). TurnImage reads through it
        /// on every access rather than caching an Image.
        /// </summary>
        private readonly ImageHolder mTurnImage;

        private int mRouteIndex;

        public override string ToString()
        {
            // Only text, leg time, leg length, total distance and heading appear, and total time,
            // elevation, ascent and descent are left out. For example, text "Turn left", leg time
            // "2 min", leg length "300 m", total distance "1.2 km" and heading "N" give "Turn
            // left, 2 min, 300 m, 1.2 km, N". A null field becomes an empty slot between the
            // commas.
            object[] objArray = new object[5];
            objArray[0x0] = this.mText;
            objArray[0x1] = this.mLegTimeString;
            objArray[0x2] = this.mLegLengthString;
            objArray[0x3] = this.mTotalDistanceString;
            objArray[0x4] = this.mHeadingString;
            string str = String.Format("{0}, {1}, {2}, {3}, {4}", objArray);
            return str;
        }

        public WaypointTag_t WaypointTag
        {
            get
            {
                WaypointTag_t tTag = this.mTag;
                return tTag;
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

        public string Text
        {
            get
            {
                string text = this.mText;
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

        public Image TurnImage
        {
            get
            {
                Image image = this.mTurnImage.Get();
                return image;
            }
        }

        public int RouteIndex
        {
            get
            {
                int num = this.mRouteIndex;
                return num;
            }
        }

        /// <summary>
        /// The item owns no managed resources of its own: it lets go of what it refers to.
        /// </summary>
        private void ReleaseResources()
        {
            // After this, WaypointTag and Position return null, while the strings and the image
            // holder stay as they were.
            mPosition = null;
            mTag = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // With flag false the method does nothing, so only the public Dispose() releases
            // anything.
            if (!flag)
            {
                return;
            }
            // The finally makes sure the turn image holder is disposed even if ReleaseResources
            // throws.
            try
            {
                this.ReleaseResources();
            }
            finally
            {
                ((IDisposable)this.mTurnImage).Dispose();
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
