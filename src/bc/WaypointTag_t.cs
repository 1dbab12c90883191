/*
 * Keeps one wrapper object per native waypoint id in a static dictionary keyed by the string that
 * IdToKey builds, and exposes that waypoint's fields as properties that raise a change event for
 * each field. Waypoint returns the cached wrapper or creates one through CreateTag. The static
 * Handle methods react to database clear, erase and update notices by flushing the cache,
 * disposing and removing one entry, or passing the new data to the cached wrapper's wpt_update.
 * Most property setters first compare the new value with the stored one, then store it, then set
 * mHasChanged according to mReceivingUpdate, then call an On...Changed method that runs
 * SaveInternal and then invokes the subscribers. Disposing a wrapper releases its managed state
 * first and then its native id handle.
 */
using System;
using System.Collections.Generic;

namespace bc
{
    //===============================================================
    // WaypointTag class
    //===============================================================
    internal partial class WaypointTag_t : NamedIntf_t, IDisposable
    {
        #region Copy of Data

        /// <summary>
        /// Private delegate fields that back the public events below. The custom add and remove
        /// accessors combine and split handlers on these fields, and the On...Changed methods
        /// invoke them only when they are not null.
        /// </summary>
        EventHandler altitude;
        EventHandler depth;
        EventHandler description;
        EventHandler displayMode;
        EventHandler geoCache;
        EventHandler links;
        EventHandler position;
        EventHandler proximity;
        EventHandler symbol;
        EventHandler temperature;
        EventHandler thumbnail;
        EventHandler street;
        EventHandler city;
        EventHandler state;
        EventHandler zip;
        EventHandler country;
        EventHandler phone;
        EventHandler dateCreated;
        EventHandler dateModified;

        /// <summary>
        /// Built lazily by the GeoCache getter, and only when mHasGeocacheData is true.
        /// </summary>
        GeoCacheTag_t mGeoCache;
        GeotaggedPhoto_t mGeotaggedPhoto;
        List<string> mLinks;

        string mDescription;
        string mName;

        /// <summary>
        /// Set to true by a setter that changes a value while mReceivingUpdate is false, and set to
        /// false by one that changes a value while it is true. Each assignment overwrites the
        /// earlier value, so a pending true is lost when a later change arrives during an update.
        /// </summary>
        bool mHasChanged = false;
        bool mHasGeocacheData = false;
        bool mIsGeotaggedPhoto = false;
        /// <summary>
        /// When true, a property change counts as coming from an incoming update rather than from a
        /// local edit, so the setters clear mHasChanged instead of setting it.
        /// </summary>
        bool mReceivingUpdate = false;

        double mAltitude = 0;
        double mDepth = 0;
        double mProximity = 0;
        double mTemperature = 0;

        Database.Symbol_t mSymbol;

        #endregion

        /// <summary>
        /// Result of the most recent comparison in the Links setter, kept as a field rather than a
        /// local variable.
        /// </summary>
        bool mLinksChanged;
        bool mHasImage = false;
        bool mIsVideoWaypoint = false;

        /// <summary>
        /// Native handle that owns the waypoint id. It is readonly for the life of the wrapper and
        /// is disposed in Dispose(bool) after the managed cleanup.
        /// </summary>
        readonly Native.NativeWaypointIdHandle mId;
        PositionTag_t mPosition;

        DisplayModeTag_t mDisplayMode;
        /// <summary>
        /// Returns the single cached wrapper for a waypoint id. The id is turned into a string key,
        /// so two distinct pointers that produce the same key map to the same wrapper. On a cache
        /// miss the wrapper comes from CreateTag with both the id and the key.
        /// </summary>
        public static unsafe WaypointTag_t Waypoint(Database.WaypointId_t* aId)
        {
            string key = null; key = IdToKey(aId);
            WaypointTag_t waypoint;
            // ContainsKey followed by the indexer looks the key up twice. The else branch reads
            // the entry that is already in the map.
            if (! mTagMap.ContainsKey(key))
            {
                waypoint = CreateTag(aId,key);
            }
            else
            {
                waypoint = mTagMap[key];
            }
            return waypoint;
        }
        /// <summary>
        /// This disposes every cached tag through Module1.DisposeAll. The map entries themselves
        /// are then removed.
        /// </summary>
        public static void Flush()
        {
            // Disposal has to come before Clear, because once the map is cleared it no longer
            // holds the references needed to dispose the tags.
            Module1.DisposeAll(mTagMap);
            mTagMap.Clear();
        }
        /// <summary>
        /// Cache shared by all instances and threads, with no locking in the code shown here.
        /// Entries are added through CreateTag and removed by Flush and HandleWaypointErase.
        /// </summary>
        static Dictionary<string,WaypointTag_t> mTagMap = new Dictionary<string,WaypointTag_t>();
        /// <summary>
        /// Static flag shared by every waypoint wrapper. This file only stores and returns it.
        /// </summary>
        static bool mTransactionCompleteSuspended = false;

        public static bool TransactionCompleteSuspended
        {
            get
            {
                bool _wout0 = mTransactionCompleteSuspended;
                return _wout0;
            }
            set
            {
                mTransactionCompleteSuspended = value;
            }
        }
        /// <summary>
        /// Equality depends on the waypoint id, compared by Module1.WaypointIdEquals, and not on
        /// object identity, so two wrappers for the same id compare equal. This overload does not
        /// override object.Equals or GetHashCode.
        /// </summary>
        public unsafe bool Equals(WaypointTag_t other)
        {
            bool _wout1 = Module1.WaypointIdEquals(other.Id, Id);
            return _wout1;
        }
        #region events
        //===============================================================
        public event EventHandler AltitudeChanged
        {
            // Each event forwards subscriptions to its matching private delegate field, so a
            // handler that is added twice is also invoked twice.
            add { altitude += value; }
            remove { altitude -= value; }
        }
        public event EventHandler DepthChanged
        {
            add { depth += value; }
            remove { depth -= value; }
        }
        public event EventHandler DescriptionChanged
        {
            add { description += value; }
            remove { description -= value; }
        }
        public event EventHandler DisplayModeChanged
        {
            add { displayMode += value; }
            remove { displayMode -= value; }
        }
        public event EventHandler GeoCacheChanged
        {
            add { geoCache += value; }
            remove { geoCache -= value; }
        }
        public event EventHandler LinksChanged
        {
            add { links += value; }
            remove { links -= value; }
        }
        public event EventHandler PositionChanged
        {
            add { position += value; }
            remove { position -= value; }
        }
        public event EventHandler ProximityChanged
        {
            add { proximity += value; }
            remove { proximity -= value; }
        }
        public event EventHandler SymbolChanged
        {
            add { symbol += value; }
            remove { symbol -= value; }
        }
        public event EventHandler TemperatureChanged
        {
            add { temperature += value; }
            remove { temperature -= value; }
        }
        public event EventHandler ThumbnailChanged
        {
            add { thumbnail += value; }
            remove { thumbnail -= value; }
        }
        public event EventHandler StreetChanged
        {
            add { street += value; }
            remove { street -= value; }
        }
        public event EventHandler CityChanged
        {
            add { city += value; }
            remove { city -= value; }
        }
        public event EventHandler StateChanged
        {
            add { state += value; }
            remove { state -= value; }
        }
        public event EventHandler ZipChanged
        {
            add { zip += value; }
            remove { zip -= value; }
        }
        public event EventHandler CountryChanged
        {
            add { country += value; }
            remove { country -= value; }
        }
        public event EventHandler PhoneChanged
        {
            add { phone += value; }
            remove { phone -= value; }
        }
        public event EventHandler DateCreatedChanged
        {
            add { dateCreated += value; }
            remove { dateCreated -= value; }
        }
        public event EventHandler DateModifiedChanged
        {
            add { dateModified += value; }
            remove { dateModified -= value; }
        }
        //===============================================================
        protected void OnAltitudeChanged(EventArgs e)
        {
            // SaveInternal runs on every change, even when no handler is subscribed, and it runs
            // before any subscriber is invoked.
            SaveInternal();
            if (altitude != null)
                altitude(this, e);
        }
        //===============================================================
        protected void OnDepthChanged(EventArgs e)
        {
            SaveInternal();
            if (depth != null)
                depth(this, e);
        }
        //===============================================================
        protected void OnDescriptionChanged(EventArgs e)
        {
            SaveInternal();
            if (description != null)
                description(this, e);
        }
        //===============================================================
        protected void OnDisplayModeChanged(EventArgs e)
        {
            SaveInternal();
            if (displayMode != null)
                displayMode(this, e);
        }
        //===============================================================
        protected void OnGeoCacheChanged(EventArgs e)
        {
            SaveInternal();
            if (geoCache != null)
                geoCache(this, e);
        }
        //===============================================================
        protected void OnLinksChanged(EventArgs e)
        {
            SaveInternal();
            if (links != null)
                links(this, e);
        }
        //===============================================================
        protected void OnNameChanged(EventArgs e)
        {
            SaveInternal();
            // The name event is raised through raise_NameChanged, which belongs to the NamedIntf_t
            // base, instead of through a delegate field of this class.
            raise_NameChanged(this, e);
        }
        //===============================================================
        protected void OnProximityChanged(EventArgs e)
        {
            SaveInternal();
            if (proximity != null)
                proximity(this, e);
        }
        //===============================================================
        protected void OnSymbolChanged(EventArgs e)
        {
            SaveInternal();
            if (symbol != null)
                symbol(this, e);
        }
        //===============================================================
        protected void OnTemperatureChanged(EventArgs e)
        {
            SaveInternal();
            if (temperature != null)
                temperature(this, e);
        }
        //===============================================================
        protected void OnStreetChanged(EventArgs e)
        {
            SaveInternal();
            if (street != null)
                street(this, e);
        }
        //===============================================================
        protected void OnCityChanged(EventArgs e)
        {
            SaveInternal();
            if (city != null)
                city(this, e);
        }
        //===============================================================
        protected void OnStateChanged(EventArgs e)
        {
            SaveInternal();
            if (state != null)
                state(this, e);
        }
        //===============================================================
        protected void OnZipChanged(EventArgs e)
        {
            SaveInternal();
            if (zip != null)
                zip(this, e);
        }
        //===============================================================
        protected void OnCountryChanged(EventArgs e)
        {
            SaveInternal();
            if (country != null)
                country(this, e);
        }
        //===============================================================
        protected void OnPhoneChanged(EventArgs e)
        {
            SaveInternal();
            if (phone != null)
                phone(this, e);
        }
        //===============================================================
        protected void OnDateCreatedChanged(EventArgs e)
        {
            SaveInternal();
            if (dateCreated != null)
                dateCreated(this, e);
        }
        //===============================================================
        protected void OnDateModifiedChanged(EventArgs e)
        {
            SaveInternal();
            if (dateModified != null)
                dateModified(this, e);
        }
        //===============================================================
        protected void OnThumbnailChanged(EventArgs e)
        {
            // This method does not call SaveInternal, unlike the other change methods in this
            // region; it only notifies the subscribers.
            if (thumbnail != null)
                thumbnail(this, e);
        }
        #endregion

        #region The actual data

        //===============================================================
        public double Altitude
        {
            get { return mAltitude; }
            set
            {
                // The check uses exact double equality, so any tiny difference such as 100.0
                // against 100.0000001 counts as a change and raises the event. Assigning NaN when
                // the stored value is already NaN also counts as a change, because NaN != NaN.
                if (mAltitude != value)
                {
                    mAltitude = value;
                    // The order here is to store the value, set the dirty flag, and then notify,
                    // so handlers and SaveInternal see both the new value and the new flag state.
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnAltitudeChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public double Depth
        {
            get { return mDepth; }
            set
            {
                if (mDepth != value)
                {
                    mDepth = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnDepthChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public string Description
        {
            get { return mDescription; }
            set
            {
                // The comparison ignores leading and trailing whitespace, but the stored value
                // keeps it. For example, assigning "Camp " over "Camp" does nothing, while
                // assigning " Lake" over "Camp" stores " Lake" exactly as given.
                if (mDescription.Trim() != value.Trim())
                {
                    mDescription = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnDescriptionChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public DisplayModeTag_t DisplayMode
        {
            get { return mDisplayMode; }
            set
            {
                // The casts to object make this a reference comparison, so a different instance
                // with equal contents still counts as a change.
                if ((object)mDisplayMode != (object)value)
                {
                    mDisplayMode = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnDisplayModeChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public string GeoCacheName
        {
            get { 
                string _wout2 = GetGeoCacheName();
                return _wout2; }
        }
        //===============================================================
        public unsafe GeoCacheTag_t GeoCache
        {
            get
            {
                Type type = null;
                // Builds the wrapper on first access, and only when the waypoint has geocache
                // data. If it has none, the getter returns whatever mGeoCache holds, which stays
                // null unless the setter assigned it.
                if (mHasGeocacheData && mGeoCache == null)
                {
                    type = typeof(GeoCacheTag_t);
                    
                    // Reflection calls GeoCacheTag_t's non-public parameterless instance
                    // constructor, passing no binder, target or arguments.
                    mGeoCache = (GeoCacheTag_t)type.InvokeMember (type.Name, 
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance,
                        null,
                        null, 
                        null );
                    // The new object is initialised with the raw id pointer taken from the native
                    // handle, so it refers to the same database record as this waypoint.
                    mGeoCache.Init(Native.NativeWaypointIdHandle.op_PointerDereference(mId));
                }
                GeoCacheTag_t _wout3 = mGeoCache;
                return _wout3;
            }
            set
            {
                // The setter compares references, in the same way as the DisplayMode setter.
                if ((object)mGeoCache != (object)value)
                {
                    mGeoCache = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnGeoCacheChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public bool HasGeocacheData
        {
            get
            {
                bool _wout4 = mHasGeocacheData;
                return _wout4;
            }
        }
        public bool HasImage
        {
            get
            {
                bool _wout5 = mHasImage;
                return _wout5;
            }
        }
        public bool IsVideoWaypoint
        {
            get
            {
                bool _wout6 = mIsVideoWaypoint;
                return _wout6;
            }
        }
        //===============================================================
        public unsafe Database.WaypointId_t* Id
        {
            get
            {
                // The pointer is read from the native handle on every access; it is not stored in
                // a field of its own.
                Database.WaypointId_t* _wout7 = Native.NativeWaypointIdHandle.op_PointerDereference(mId);
                return _wout7;
            }
        }
        //===============================================================
        public bool IsGeotaggedPhoto
        {
            get
            {
                bool _wout8 = mIsGeotaggedPhoto;
                return _wout8;
            }
        }
        //===============================================================
        public GeotaggedPhoto_t PhotoWaypoint
        {
            get
            {
                GeotaggedPhoto_t _wout9 = mGeotaggedPhoto;
                return _wout9;
            }
        }
        //===============================================================
        public List<string> Links
        {
            get
            {
                List<string> _wout10 = mLinks;
                return _wout10;
            }
            set
            {
                // A difference in count marks a change at once, and the loop below then does not
                // run. For example, replacing ["a"] with ["a","b"] counts as a change without
                // comparing any elements.
                mLinksChanged = value.Count != mLinks.Count;
                // When the counts are equal, the loop compares elements by position and stops at
                // the first one that differs. For example, ["a","b"] against ["a","c"] stops at i
                // = 1. string.Equals is ordinal and case-sensitive, so "A" and "a" count as
                // different.
                for (int i = 0; i < mLinks.Count && !mLinksChanged; ++i)
                {
                    mLinksChanged = !mLinks[i].Equals(value[i]);
                }
                if (mLinksChanged)
                {
                    // The list passed in is stored by reference, so later changes the caller makes
                    // to that list show up here without raising LinksChanged.
                    mLinks = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnLinksChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public override string Name
        {
            get { return mName; }
            set
            {
                // Name is stored trimmed and compared trimmed, so "  Home " over "Home" does
                // nothing, and "Home2 " stores "Home2". This setter leaves mHasChanged unchanged.
                string trimVal = null; trimVal = value.Trim();
                if ((mName.Trim() != trimVal))
                {
                    mName = trimVal;
                    OnNameChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public PositionTag_t Position
        {
            get { return mPosition; }
            set
            {
                // The comparison is delegated to Module1.PositionTagNotEquals, so that helper
                // decides what counts as a different position.
                if (Module1.PositionTagNotEquals(value, mPosition))
                {
                    mPosition = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnPositionChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public double Proximity
        {
            get { return mProximity; }
            set
            {
                if (value != mProximity)
                {
                    mProximity = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnProximityChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public Database.Symbol_t Symbol
        {
            get { return mSymbol; }
            set
            {
                // Symbol_t is compared with != as declared for that type, before the value is
                // stored and the event is raised.
                if (value != mSymbol)
                {
                    mSymbol = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnSymbolChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        public double Temperature
        {
            get { return mTemperature; }
            set
            {
                if (value != mTemperature)
                {
                    mTemperature = value;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnTemperatureChanged(new EventArgs());
                }
            }
        }
        //===============================================================
        //  Address Stuff
        //===============================================================
        string mStreet;
        /// <summary>
        /// Get/Set the Street Address
        /// </summary>
        public string Street
        {
            get { return mStreet; }
            set
            {
                // The address and phone setters all follow the same steps: trim the incoming
                // value, compare it with the trimmed stored value, store the trimmed form, and
                // raise that field's event. Input that differs only in surrounding spaces is
                // therefore ignored.
                string trimVal = null; trimVal = value.Trim();
                if ((mStreet.Trim() != trimVal))
                {
                    mStreet = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnStreetChanged(new EventArgs());
                }
            }
        }
        string mCity;
        /// <summary>
        /// Get/Set the City Address
        /// </summary>
        public string City
        {
            get { return mCity; }
            set
            {
                string trimVal = null; trimVal = value.Trim();
                if ((mCity.Trim() != trimVal))
                {
                    mCity = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnCityChanged(new EventArgs());
                }
            }
        }
        string mState;
        /// <summary>
        /// Get/Set the State/Province Address
        /// </summary>
        public string State
        {
            get { return mState; }
            set
            {
                string trimVal = null; trimVal = value.Trim();
                if ((mState.Trim() != trimVal))
                {
                    mState = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnStateChanged(new EventArgs());
                }
            }
        }
        string mZip;
        /// <summary>
        /// Get/Set the Zip/Postal Code Address
        /// </summary>
        public string Zip
        {
            get { return mZip; }
            set
            {
                string trimVal = null; trimVal = value.Trim();
                if ((mZip.Trim() != trimVal))
                {
                    mZip = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnZipChanged(new EventArgs());
                }
            }
        }
        string mCountry;
        /// <summary>
        /// Get/Set the Country Address
        /// </summary>
        public string Country
        {
            get { return mCountry; }
            set
            {
                string trimVal = null; trimVal = value.Trim();
                if ((mCountry.Trim() != trimVal))
                {
                    mCountry = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnCountryChanged(new EventArgs());
                }
            }
        }
        string mPhone;
        /// <summary>
        /// Get/Set the Phone Number
        /// </summary>
        public string Phone
        {
            get { return mPhone; }
            set
            {
                string trimVal = null; trimVal = value.Trim();
                if ((mPhone.Trim() != trimVal))
                {
                    mPhone = trimVal;
                    mHasChanged = mReceivingUpdate ? false : true;
                    OnPhoneChanged(new EventArgs());
                }
            }
        }

        string mDateCreated;
        /// <summary>
        /// Get the Date that the Waypoint was Created
        /// </summary>
        public string DateCreated
        {
            // Both date properties are read-only here, so they change only through code outside
            // these properties; DateCreatedChanged and DateModifiedChanged are raised from that
            // code.
            get { return mDateCreated; }
        }

        string mDateModified;
        /// <summary>
        /// Get the Date that the Waypoint was Last Modified
        /// </summary>
        public string DateModified
        {
            get { return mDateModified; }
        }
        public string VideoUrl
        {
            get { return mVideoUrl; }
        }
        string mVideoUrl;
        #endregion

        //===============================================================
        public static void HandleWaypointClear()
        {
            // Clearing the database discards every cached wrapper. A later Waypoint call for any
            // id then builds a new one.
            Flush();
        }
        //===============================================================
        public static unsafe void HandleWaypointErase(Database.WaypointId_t* aId)
        {
            string key = null; key = IdToKey(aId);
            // An id that is not cached is ignored. Otherwise the wrapper is disposed and then
            // removed, so it releases its native handle before it leaves the cache.
            if (mTagMap.ContainsKey(key))
            {
                IDisposable tag = mTagMap[key];
                if (tag != null) {
                    tag.Dispose();
                } 
                mTagMap.Remove(key);
            }
        }
        //===============================================================
        public static unsafe void HandleWaypointUpdate(Database.WaypointId_t* aId, Database.Waypoint_t* aValue)
        {
            string key = null; key = IdToKey(aId);
            // Updates reach only wrappers that already exist. An uncached id is skipped, and its
            // data is read fresh when Waypoint next creates a wrapper for it.
            if (mTagMap.ContainsKey(key))
            {
                mTagMap[key].wpt_update(aId, aValue);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Cleanup happens only when disposing is true; a call with false does nothing.
            if (disposing)
            {
                // The finally block ensures the native id handle is disposed even if
                // DisposeManaged throws. After that, Id and GeoCache initialisation no longer have
                // a live handle to read from.
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    ((IDisposable)this.mId).Dispose();
                }
            }
        }
        public void Dispose(){
            this.Dispose(true);
            // Tells the runtime that finalization is not needed for this object, because its
            // cleanup has already run.
            System.GC.SuppressFinalize(this);
        }
    }
}
