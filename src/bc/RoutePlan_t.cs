using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The stops of a route as the marine route planning screens edit them. Reordering,
    /// inserting and deleting stops change the route's via points and store the route again as
    /// an auto route (RouteTag_t.SaveAsAutoRoute); the planned values of each stop (times, fuel,
    /// speed) are listed in RoutePlanningWaypointCollection.
    /// </summary>
    internal class RoutePlan_t
    {
        public event EventHandler CurrentBoatIdChanged;

        public RoutePlan_t( RouteTag_t aRouteTag )
        {
            mRouteTag = aRouteTag;
            mWaypoints = new BindingList<RoutePlanningWaypoint_t>();
            FillWaypoints();
        }

        public RouteTag_t RouteTag
        {
            get { return mRouteTag; }
        }

        public BindingList<RoutePlanningWaypoint_t> RoutePlanningWaypointCollection
        {
            get { return mWaypoints; }
        }

        /// <summary>
        /// The database id of the boat the route is planned with.
        /// </summary>
        public int CurrentBoatId
        {
            get { return mCurrentBoatId; }
            set
            {
                if ( value != mCurrentBoatId )
                {
                    mCurrentBoatId = value;
                    EventHandler lHandler = CurrentBoatIdChanged;
                    if ( lHandler != null )
                    {
                        lHandler( this, EventArgs.Empty );
                    }
                }
            }
        }

        /// <summary>
        /// Moves the stops at aIndices, in their order, to stand before the stop at aTarget
        /// (the stop count appends).
        /// </summary>
        public void MoveWaypoints( int[] aIndices, int aTarget )
        {
            List<RouteWaypointTag_t> lViaPoints = mRouteTag.ViaPoints;
            List<RouteWaypointTag_t> lMoved = new List<RouteWaypointTag_t>();
            foreach ( int lIndex in aIndices )
            {
                if ( lIndex >= 0 && lIndex < lViaPoints.Count )
                {
                    lMoved.Add( lViaPoints[ lIndex ] );
                }
            }
            int lTarget = Math.Max( 0, Math.Min( aTarget, lViaPoints.Count ) );
            foreach ( RouteWaypointTag_t lStop in lMoved )
            {
                if ( lViaPoints.IndexOf( lStop ) < lTarget )
                {
                    lTarget--;
                }
            }
            foreach ( RouteWaypointTag_t lStop in lMoved )
            {
                lViaPoints.Remove( lStop );
            }
            lViaPoints.InsertRange( lTarget, lMoved );
            Save();
        }

        /// <summary>
        /// Moves each selected stop one place up; a stop already at the top stays, and the stops
        /// above it keep their order.
        /// </summary>
        public void MoveWaypointsUp( int[] aIndices )
        {
            List<int> lIndices = new List<int>( aIndices );
            lIndices.Sort();
            int lTop = 0;
            foreach ( int lIndex in lIndices )
            {
                if ( lIndex > lTop )
                {
                    Module1.MoveViaPoint( mRouteTag.ViaPoints, lIndex, lIndex - 1 );
                }
                else
                {
                    lTop = lIndex + 1;
                }
            }
            Save();
        }

        /// <summary>
        /// Moves each selected stop one place down; a stop already at the bottom stays.
        /// </summary>
        public void MoveWaypointsDown( int[] aIndices )
        {
            List<int> lIndices = new List<int>( aIndices );
            lIndices.Sort();
            lIndices.Reverse();
            int lBottom = mRouteTag.ViaPoints.Count - 1;
            foreach ( int lIndex in lIndices )
            {
                if ( lIndex < lBottom )
                {
                    Module1.MoveViaPoint( mRouteTag.ViaPoints, lIndex, lIndex + 2 );
                }
                else
                {
                    lBottom = lIndex - 1;
                }
            }
            Save();
        }

        public void InsertWaypointTags( List<WaypointTag_t> aWaypoints, int aIndex )
        {
            List<RouteWaypointTag_t> lStops = new List<RouteWaypointTag_t>();
            foreach ( WaypointTag_t lWaypoint in aWaypoints )
            {
                lStops.Add( new RouteWaypointTag_t( lWaypoint ) );
            }
            InsertRouteWaypointTags( lStops, aIndex );
        }

        public void InsertRouteWaypointTags( List<RouteWaypointTag_t> aStops, int aIndex )
        {
            if ( aStops.Count == 0 )
            {
                return;
            }
            int lIndex = Math.Max( 0, Math.Min( aIndex, mRouteTag.ViaPoints.Count ) );
            mRouteTag.ViaPoints.InsertRange( lIndex, aStops );
            Save();
        }

        public void DeleteItems( int[] aIndices )
        {
            List<int> lIndices = new List<int>( aIndices );
            lIndices.Sort();
            lIndices.Reverse();
            foreach ( int lIndex in lIndices )
            {
                if ( lIndex >= 0 && lIndex < mRouteTag.ViaPoints.Count )
                {
                    mRouteTag.ViaPoints.RemoveAt( lIndex );
                }
            }
            Save();
        }

        /// <summary>
        /// Keeps the waypoints of the selected stops for a paste of stops, and puts a mark of them
        /// on the clipboard for this program and their names for others (Mono's clipboard would
        /// serialize the waypoint tags themselves). False when nothing is selected.
        /// </summary>
        public unsafe bool CopyItemsToClipboard( int[] aIndices )
        {
            List<WaypointTag_t> lWaypoints = new List<WaypointTag_t>();
            List<string> lNames = new List<string>();
            foreach ( int lIndex in aIndices )
            {
                if ( lIndex >= 0 && lIndex < mRouteTag.ViaPoints.Count )
                {
                    WaypointTag_t lWaypoint = WaypointTag_t.Waypoint( mRouteTag.ViaPoints[ lIndex ].WaypointId );
                    lWaypoints.Add( lWaypoint );
                    lNames.Add( lWaypoint.Name );
                }
            }
            if ( lWaypoints.Count == 0 )
            {
                return false;
            }
            sCopiedWaypoints = lWaypoints;
            DataObject lData = new DataObject();
            lData.SetData( typeof( List<WaypointTag_t> ).FullName, true );
            lData.SetText( string.Join( Environment.NewLine, lNames.ToArray() ) );
            Clipboard.SetDataObject( lData, false );
            return true;
        }

        /// <summary>
        /// The waypoints of the stops that the last Copy or Cut put on the clipboard.
        /// </summary>
        public static List<WaypointTag_t> CopiedWaypoints
        {
            get { return sCopiedWaypoints; }
        }

        /// <summary>
        /// Stores the route's via points (with the values entered at them) and makes the stops anew.
        /// </summary>
        public void Save()
        {
            mRouteTag.SaveAsAutoRoute();
            FillWaypoints();
        }

        /// <summary>
        /// One stop a via point of the route, in order, each with the distance run from the start
        /// to it (the great-circle legs between the stops' positions; the route calculation that
        /// would follow roads or trails is not here).
        /// </summary>
        private unsafe void FillWaypoints()
        {
            foreach ( RoutePlanningWaypoint_t lOld in mWaypoints )
            {
                lOld.Dispose();
            }
            mWaypoints.RaiseListChangedEvents = false;
            mWaypoints.Clear();
            List<RouteWaypointTag_t> lViaPoints = mRouteTag.ViaPoints;
            double lTotalDistance = 0.0;
            geo.Position_t lPrevious;
            geo.Position_t lPosition;
            for ( int i = 0; i < lViaPoints.Count; i++ )
            {
                RoutePlanningWaypoint_t lStop = new RoutePlanningWaypoint_t( i, lViaPoints[ i ], i == 0, i == lViaPoints.Count - 1 );
                lStop.get_Position( &lPosition );
                if ( i > 0 )
                {
                    lTotalDistance += Module1.PositionDistanceMeters( &lPrevious, &lPosition );
                }
                lStop.TotalDistance = lTotalDistance;
                lPrevious = lPosition;
                mWaypoints.Add( lStop );
            }
            mWaypoints.RaiseListChangedEvents = true;
            mWaypoints.ResetBindings();
        }

        private readonly RouteTag_t mRouteTag;
        private readonly BindingList<RoutePlanningWaypoint_t> mWaypoints;
        private int mCurrentBoatId;
        private static List<WaypointTag_t> sCopiedWaypoints = new List<WaypointTag_t>();
    }
}
