using System;
using Native;
using NativeStd;

namespace bc
{
    /// <summary>
    /// What the user is working on: the active route, waypoint, track, KML overlay and BirdsEye
    /// overlay (each known or not), the plan of the active route, and the part of the active
    /// route or track that is sub-selected. The selection sets them through the Set… methods;
    /// screens read them and follow the changes through Events. The active ids are kept as copies
    /// (Module1.Store…Id), so they stay valid while active. One instance per derived type T,
    /// through Singleton_t.
    /// </summary>
    internal abstract unsafe class ActiveDataBase_t<T> : Singleton_t<T>
    {
        protected ActiveDataBase_t()
        {
            mEvents = new ActiveData.ActiveDataEventsImpl_t();
            mRouteId = (RouteIdRef*)NewSlot();
            mWaypointId = (WaypointIdRef*)NewSlot();
            mTrackId = (TrackIdRef*)NewSlot();
            mKmlOverlayId = (KmlOverlayIdRef*)NewSlot();
            mJnxOverlayId = (JnxOverlayIdRef*)NewSlot();
        }

        public ActiveDataEvents_t Events()
        {
            return mEvents;
        }

        /// <summary>
        /// The native active data the map renderers read. It is made blank, which the renderers
        /// take as nothing active.
        /// </summary>
        public gdb.ActiveData_t* ActiveData()
        {
            if ( mNativeActiveData == null )
            {
                uint lSize = (uint)sizeof( gdb.ActiveData_t );
                mNativeActiveData = (gdb.ActiveData_t*)Module1.@new( lSize );
                for ( uint i = 0; i < lSize; i++ )
                {
                    ( (byte*)mNativeActiveData )[ i ] = 0;
                }
            }
            return mNativeActiveData;
        }

        public bool ActiveRouteIsKnown() { return ActiveRouteId() != null; }
        public bool ActiveWaypointIsKnown() { return ActiveWaypointId() != null; }
        public bool ActiveTrackIsKnown() { return ActiveTrackId() != null; }
        public bool ActiveKmlOverlayDataIsKnown() { return ActiveKmlOverlayDataId() != null; }
        public bool ActiveJnxOverlayDataIsKnown() { return ActiveJnxOverlayDataId() != null; }

        public gdb.RouteId_t* ActiveRouteId() { return (gdb.RouteId_t*)*(uint*)mRouteId; }
        public gdb.WaypointId_t* ActiveWaypointId() { return (gdb.WaypointId_t*)*(uint*)mWaypointId; }
        public gdb.TrackId_t* ActiveTrackId() { return (gdb.TrackId_t*)*(uint*)mTrackId; }
        public gdb.KmlOverlayDataId_t* ActiveKmlOverlayDataId() { return (gdb.KmlOverlayDataId_t*)*(uint*)mKmlOverlayId; }
        public gdb.JnxOverlayDataId_t* ActiveJnxOverlayDataId() { return (gdb.JnxOverlayDataId_t*)*(uint*)mJnxOverlayId; }

        /// <summary>
        /// The plan of the active route; null while no route is active.
        /// </summary>
        public RoutePlan_t RoutePlan()
        {
            return mRoutePlan;
        }

        public bool ActiveRoutePlanIsKnown()
        {
            return mRoutePlan != null;
        }

        /// <summary>
        /// Makes the route with this id the active route (null: none). The sub-selection of the
        /// route and its plan start anew.
        /// </summary>
        public void SetActiveRoute( gdb.RouteId_t* aId )
        {
            mEvents.OnBeforeActiveRouteChange();
            Module1.ResetRouteIdRef( mRouteId );
            if ( aId != null )
            {
                Module1.StoreRouteId( mRouteId, aId );
            }
            mRouteSubSelectionBegin = null;
            mRouteSubSelectionEnd = null;
            mRoutePlan = aId != null ? new ActiveRoutePlan_t( RouteTag_t.Route( aId ) ) : null;
            mEvents.OnActiveRouteChanged();
            mEvents.OnActiveDataChanged();
        }

        public void SetActiveWaypoint( gdb.WaypointId_t* aId )
        {
            mEvents.OnBeforeActiveWaypointChange();
            Module1.ResetWaypointIdRef( mWaypointId );
            if ( aId != null )
            {
                Module1.StoreWaypointId( mWaypointId, aId );
            }
            mEvents.OnActiveWaypointChanged();
            mEvents.OnActiveDataChanged();
        }

        public void SetActiveTrack( gdb.TrackId_t* aId )
        {
            mEvents.OnBeforeActiveTrackChange();
            Module1.ResetTrackIdRef( mTrackId );
            if ( aId != null )
            {
                Module1.StoreTrackId( mTrackId, aId );
            }
            mTrackSubSelectionBegin = null;
            mTrackSubSelectionEnd = null;
            mEvents.OnActiveTrackChanged();
            mEvents.OnActiveDataChanged();
        }

        public void SetActiveKmlOverlayData( gdb.KmlOverlayDataId_t* aId )
        {
            mEvents.OnBeforeActiveKmlOverlayDataChange();
            Module1.ResetKmlOverlayIdRef( mKmlOverlayId );
            if ( aId != null )
            {
                Module1.StoreKmlOverlayDataId( mKmlOverlayId, aId );
            }
            mEvents.OnActiveKmlOverlayDataChanged();
            mEvents.OnActiveDataChanged();
        }

        public void SetActiveJnxOverlayData( gdb.JnxOverlayDataId_t* aId )
        {
            mEvents.OnBeforeActiveJnxOverlayDataChange();
            Module1.ResetJnxOverlayIdRef( mJnxOverlayId );
            if ( aId != null )
            {
                Module1.StoreJnxOverlayDataId( mJnxOverlayId, aId );
            }
            mEvents.OnActiveJnxOverlayDataChanged();
            mEvents.OnActiveDataChanged();
        }

        /// <summary>
        /// The points of the active track from aBegin up to, not including, aEnd.
        /// </summary>
        public void SetTrackSubSelection( gdb.Trackpoint_t* aBegin, gdb.Trackpoint_t* aEnd )
        {
            mTrackSubSelectionBegin = aBegin;
            mTrackSubSelectionEnd = aEnd;
            mEvents.OnActiveTrackSubSelectionChanged();
        }

        public bool TrackHasSubSelection() { return mTrackSubSelectionBegin != mTrackSubSelectionEnd; }
        public gdb.Trackpoint_t* TrackSubSelectionBegin() { return mTrackSubSelectionBegin; }
        public gdb.Trackpoint_t* TrackSubSelectionEnd() { return mTrackSubSelectionEnd; }

        public void ClearTrackSubSelection()
        {
            SetTrackSubSelection( null, null );
        }

        /// <summary>
        /// The points of the active route from aBegin up to, not including, aEnd.
        /// </summary>
        public void SetRouteSubSelection( gdb.RouteWaypoint_t* aBegin, gdb.RouteWaypoint_t* aEnd )
        {
            mRouteSubSelectionBegin = aBegin;
            mRouteSubSelectionEnd = aEnd;
            mEvents.OnActiveRouteSubSelectionChanged();
        }

        public bool RouteHasSubSelection() { return mRouteSubSelectionBegin != mRouteSubSelectionEnd; }
        public gdb.RouteWaypoint_t* RouteSubSelectionBegin() { return mRouteSubSelectionBegin; }
        public gdb.RouteWaypoint_t* RouteSubSelectionEnd() { return mRouteSubSelectionEnd; }

        public void ClearRouteSubSelection()
        {
            SetRouteSubSelection( null, null );
        }

        private static void* NewSlot()
        {
            uint* lSlot = (uint*)Module1.@new( 4u );
            *lSlot = 0;
            return lSlot;
        }

        private readonly ActiveData.ActiveDataEventsImpl_t mEvents;
        private readonly RouteIdRef* mRouteId;
        private readonly WaypointIdRef* mWaypointId;
        private readonly TrackIdRef* mTrackId;
        private readonly KmlOverlayIdRef* mKmlOverlayId;
        private readonly JnxOverlayIdRef* mJnxOverlayId;
        private gdb.ActiveData_t* mNativeActiveData;
        private RoutePlan_t mRoutePlan;
        private gdb.Trackpoint_t* mTrackSubSelectionBegin;
        private gdb.Trackpoint_t* mTrackSubSelectionEnd;
        private gdb.RouteWaypoint_t* mRouteSubSelectionBegin;
        private gdb.RouteWaypoint_t* mRouteSubSelectionEnd;
    }
}
