using System;

namespace bc
{
    /// <summary>
    /// The balloon shown on the map for the active waypoint: the waypoint's name, and the
    /// properties link of the balloon base. The balloon sits at the waypoint and follows it when
    /// the waypoint moves.
    /// </summary>
    internal class SimpleWaypointProperties_t : SimpleBalloonControl_t
    {
        public SimpleWaypointProperties_t( WaypointTag_t aWaypoint )
            : base( null, aWaypoint )
        {
            mWaypoint = aWaypoint;
            mWaypoint.PositionChanged += HandlePositionChanged;
        }

        public WaypointTag_t Waypoint
        {
            get { return mWaypoint; }
        }

        /// <summary>
        /// Reads and writes go straight to the waypoint.
        /// </summary>
        public override PositionTag_t Position
        {
            get { return mWaypoint.Position; }
            set { mWaypoint.Position = value; }
        }

        private void HandlePositionChanged( object aSender, EventArgs aArgs )
        {
            raise_PositionChanged( this, aArgs );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                mWaypoint.PositionChanged -= HandlePositionChanged;
            }
            base.Dispose( disposing );
        }

        private readonly WaypointTag_t mWaypoint;
    }
}
