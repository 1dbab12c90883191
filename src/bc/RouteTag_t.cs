using System;
using System.Collections.Generic;
using System.Text;

namespace bc
{
    /// <summary>
    /// Managed view of one route of the database, shared by every screen that shows the route:
    /// Route returns the same tag for the same route id, so all screens see one set of values and
    /// events. The database updates reach the tag through HandleRouteUpdate (HandleRouteErase and
    /// HandleRouteClear drop tags); edits made through the setters are saved to the database at
    /// once.
    /// </summary>
    internal partial class RouteTag_t : NamedIntf_t, IDisposable
    {
        public event EventHandler NotesChanged;
        public event EventHandler LinksChanged;
        public event EventHandler ProfileIdChanged;
        public event EventHandler TrailChanged;
        public event EventHandler ColorChanged;

        private unsafe RouteTag_t( gdb.RouteId_t* aId )
        {
            // The tag keeps its own copy of the id (names included) in an id reference: the
            // caller's id may live in memory that the database reuses.
            mIdRef = (NativeStd.RouteIdRef*)Module1.@new( 4u );
            *(uint*)mIdRef = 0;
            Module1.StoreRouteId( mIdRef, aId );
            mName = string.Empty;
            mNotes = string.Empty;
            mLinks = new List<string>();
            mViaPoints = new List<RouteWaypointTag_t>();
            mProfileId = 0;
        }

        ~RouteTag_t()
        {
            Dispose( false );
        }

        public unsafe gdb.RouteId_t* Id
        {
            get { return mIdRef != null ? (gdb.RouteId_t*)*(uint*)mIdRef : null; }
        }

        /// <summary>
        /// Surrounding whitespace is dropped; a name that differs only in it is no change.
        /// </summary>
        public override string Name
        {
            get { return mName; }
            set
            {
                string lText = value.Trim();
                if ( lText != mName )
                {
                    mName = lText;
                    SaveInternal();
                    raise_NameChanged( this, EventArgs.Empty );
                }
            }
        }

        public string Notes
        {
            get { return mNotes; }
            set
            {
                string lText = value.Trim();
                if ( lText != mNotes )
                {
                    mNotes = lText;
                    SaveInternal();
                    raise_Changed( NotesChanged );
                }
            }
        }

        /// <summary>
        /// Lists differ when their lengths differ or an entry at the same index differs.
        /// </summary>
        public List<string> Links
        {
            get { return mLinks; }
            set
            {
                bool lChanged = value.Count != mLinks.Count;
                for ( int i = 0; i < mLinks.Count && !lChanged; i++ )
                {
                    lChanged = !mLinks[ i ].Equals( value[ i ] );
                }
                if ( lChanged )
                {
                    mLinks = value;
                    SaveInternal();
                    raise_Changed( LinksChanged );
                }
            }
        }

        /// <summary>
        /// The activity profile the route is calculated for; 0 means none.
        /// </summary>
        public int ProfileId
        {
            get { return mProfileId; }
            set
            {
                if ( value != mProfileId )
                {
                    mProfileId = value;
                    SaveInternal();
                    raise_Changed( ProfileIdChanged );
                }
            }
        }

        /// <summary>
        /// The points the route passes through, in order. Editing the list changes nothing until
        /// SaveAsAutoRoute stores it.
        /// </summary>
        public List<RouteWaypointTag_t> ViaPoints
        {
            get { return mViaPoints; }
        }

        /// <summary>
        /// Stores the via points as the route and lets the database calculate the legs between
        /// them (an auto route).
        /// </summary>
        public unsafe void SaveAsAutoRoute()
        {
            Module1.SaveAutoRoute( Id, mViaPoints );
        }

        /// <summary>
        /// Turn-by-turn directions come from the route calculation engine, which is not part of
        /// these sources; without it a route has no turn directions, so the list is empty.
        /// </summary>
        public List<RouteLineItem_t> GetTurnDirections()
        {
            return new List<RouteLineItem_t>();
        }

        /// <summary>
        /// The shared tag of the route with this id, made on first request.
        /// </summary>
        public static unsafe RouteTag_t Route( gdb.RouteId_t* aId )
        {
            string lKey = IdToKey( aId );
            RouteTag_t lResult;
            if ( !mTagMap.TryGetValue( lKey, out lResult ) )
            {
                lResult = new RouteTag_t( aId );
                mTagMap[ lKey ] = lResult;
                gdb.Route_t* lRoute = Module1.FindRoute( aId );
                if ( lRoute != null )
                {
                    lResult.rte_update( lRoute );
                }
            }
            return lResult;
        }

        /// <summary>
        /// Disposes every shared tag; the next Route call makes new ones.
        /// </summary>
        public static void Flush()
        {
            foreach ( RouteTag_t lTag in mTagMap.Values )
            {
                lTag.Dispose();
            }
            mTagMap.Clear();
        }

        public static void HandleRouteClear()
        {
            Flush();
        }

        public static unsafe void HandleRouteErase( gdb.RouteId_t* aId )
        {
            string lKey = IdToKey( aId );
            RouteTag_t lTag;
            if ( mTagMap.TryGetValue( lKey, out lTag ) )
            {
                lTag.Dispose();
                mTagMap.Remove( lKey );
            }
        }

        /// <summary>
        /// Only routes that already have a tag take the update; no tag is made here.
        /// </summary>
        public static unsafe void HandleRouteUpdate( gdb.RouteId_t* aId, gdb.Route_t* aValue )
        {
            RouteTag_t lTag;
            if ( mTagMap.TryGetValue( IdToKey( aId ), out lTag ) )
            {
                lTag.rte_update( aValue );
            }
        }

        /// <summary>
        /// Takes the stored values of the route and raises the events of those that changed. The
        /// values taken here are not saved back.
        /// </summary>
        private unsafe void rte_update( gdb.Route_t* aValue )
        {
            string lName = Module1.ToManagedString( Module1.GetRouteName( aValue ) );
            string lNotes = Module1.ToManagedString( Module1.GetRouteNotes( aValue ) );
            List<string> lLinks = Module1.LinksToList( Module1.GetRouteLinks( aValue ) );
            // The profile id is an int at offset 152, valid when the byte at 156 is set (see
            // Module1.SetRouteProfileId).
            int lProfileId = ( *(sbyte*)( (byte*)aValue + 156 ) != 0 ) ? *(int*)( (byte*)aValue + 152 ) : 0;

            mReceivingUpdate = true;
            try
            {
                if ( lName != mName )
                {
                    mName = lName;
                    raise_NameChanged( this, EventArgs.Empty );
                }
                if ( lNotes != mNotes )
                {
                    mNotes = lNotes;
                    raise_Changed( NotesChanged );
                }
                bool lLinksChanged = lLinks.Count != mLinks.Count;
                for ( int i = 0; i < mLinks.Count && !lLinksChanged; i++ )
                {
                    lLinksChanged = mLinks[ i ] != lLinks[ i ];
                }
                if ( lLinksChanged )
                {
                    mLinks = lLinks;
                    raise_Changed( LinksChanged );
                }
                if ( lProfileId != mProfileId )
                {
                    mProfileId = lProfileId;
                    raise_Changed( ProfileIdChanged );
                }
                gdb.Color_t lColor = *Module1.GetRouteColor( aValue );
                if ( lColor != mColor )
                {
                    mColor = lColor;
                    raise_Changed( ColorChanged );
                }
                // The trail a route follows is part of the stored route; any update may have
                // changed it.
                raise_Changed( TrailChanged );
            }
            finally
            {
                mReceivingUpdate = false;
            }
        }

        /// <summary>
        /// The route's colour (stored at +72 of the route). An edit is written into the stored
        /// route at once, when there is one.
        /// </summary>
        public unsafe gdb.Color_t Color
        {
            get { return mColor; }
            set
            {
                if ( value != mColor )
                {
                    mColor = value;
                    gdb.Route_t* lRoute = ( !mReceivingUpdate && Id != null ) ? Module1.FindRoute( Id ) : null;
                    if ( lRoute != null )
                    {
                        Module1.SetRouteColor( lRoute, &value );
                    }
                    raise_Changed( ColorChanged );
                }
            }
        }

        /// <summary>
        /// The name of the named trail the stored route is calculated along (the trail held at
        /// +160 of the route, a wide string first); empty when none.
        /// </summary>
        public unsafe string TrailName
        {
            get
            {
                gdb.Route_t* lRoute = Id != null ? Module1.FindRoute( Id ) : null;
                if ( lRoute == null )
                {
                    return string.Empty;
                }
                Globals.RouteTrailSlot* lTrail = Module1.GetRouteTrail( lRoute );
                return Module1.HasRouteTrailPointer( lTrail ) ? Module1.ToManagedString( *(NativeStd.NativeString**)lTrail ) : string.Empty;
            }
        }

        /// <summary>
        /// Drops the named trail from the stored route.
        /// </summary>
        public unsafe void ClearTrail()
        {
            gdb.Route_t* lRoute = Id != null ? Module1.FindRoute( Id ) : null;
            if ( lRoute != null && Module1.HasRouteTrailPointer( Module1.GetRouteTrail( lRoute ) ) )
            {
                Module1.ReleaseRouteTrailPointer( Module1.GetRouteTrail( lRoute ) );
                raise_Changed( TrailChanged );
            }
        }

        /// <summary>
        /// Writes the edited values to the database. Values that arrive from the database are not
        /// written back.
        /// </summary>
        private unsafe void SaveInternal()
        {
            if ( !mReceivingUpdate && Id != null )
            {
                Module1.SaveRoute( Id, mName, mNotes, mLinks, mProfileId );
            }
        }

        private void raise_Changed( EventHandler aHandler )
        {
            if ( aHandler != null )
            {
                aHandler( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// The key is the id's content as Module1.StoreRouteId copies it: the two name strings at
        /// offsets 4 and 32 and the plain fields from offset 60, in hexadecimal; equal ids share
        /// one tag.
        /// </summary>
        private static unsafe string IdToKey( gdb.RouteId_t* aId )
        {
            StringBuilder lKey = new StringBuilder();
            lKey.Append( Module1.ToManagedString( (NativeStd.NativeString*)( (byte*)aId + 4 ) ) );
            lKey.Append( '\u0001' );
            lKey.Append( Module1.ToManagedString( (NativeStd.NativeString*)( (byte*)aId + 32 ) ) );
            lKey.Append( '\u0001' );
            int lSize = sizeof( gdb.RouteId_t );
            for ( int i = 60; i < lSize; i++ )
            {
                lKey.Append( ( (byte*)aId )[ i ].ToString( "x2" ) );
            }
            return lKey.ToString();
        }

        protected virtual unsafe void Dispose( bool aDisposing )
        {
            if ( mIdRef != null )
            {
                Module1.ResetRouteIdRef( mIdRef );
                Module1.@delete( mIdRef );
                mIdRef = null;
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        private unsafe NativeStd.RouteIdRef* mIdRef;
        private string mName;
        private string mNotes;
        private List<string> mLinks;
        private int mProfileId;
        private gdb.Color_t mColor;
        private List<RouteWaypointTag_t> mViaPoints;
        private bool mReceivingUpdate;

        private static Dictionary<string, RouteTag_t> mTagMap = new Dictionary<string, RouteTag_t>();
    }
}
