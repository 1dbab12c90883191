/*
 * Tracks display state for each KML overlay data item in a static map keyed by the second name
 * string of its id. That state is the name, ground overlay count, visibility, download state and
 * progress, and draw order. Overlay returns the cached tag or creates one, and
 * HandleKmlOverlayDataUpdate passes stored data to an existing tag through kovl_update, which
 * raises DownloadChanged. Setting Name or DrawOrder, or a progress report that starts a download,
 * goes through SaveInternal, which writes the name to the stored overlay before the matching event
 * is raised. The mReceivingUpdate flag keeps values arriving from the store from being saved back
 * while they are applied. The erase and clear handlers dispose tags.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using gdb;
#endregion
namespace bc {
    internal partial class KmlOverlayTag_t : NamedIntf_t, IDisposable {
        /// <summary>
        /// The first member has value 0, so a new tag starts as queued until an update or a
        /// progress report changes it.
        /// </summary>
        enum DownloadState_t {
            eDownloadQueued,
            eDownloadStarted,
            eDownloadCompleted,
            eDownloadCancelled
        };

        /// <summary>
        /// Carries the ground overlay whose download progress changed.
        /// </summary>
        public unsafe delegate void ProgressHandler_t (Database.KmlGroundOverlayId_t* aGroundOverlayId);
        
        public event EventHandler DownloadChanged;
        public event ProgressHandler_t ProgressChanged;
        public event EventHandler DrawOrderChanged;
        /// <summary>
        /// Owns the tag's private copy of the id, which Dispose releases.
        /// </summary>
        readonly Native.OverlayDataIdHandle2 mKmlOverlayId;
        string mName;
        string mDownloadDateString;
        int mGroundOverlayCount;
        bool mEnabled;
        DownloadState_t mDownloadState;
        bool mHasChanged;
        /// <summary>
        /// True only while kovl_update runs. SaveInternal checks it.
        /// </summary>
        bool mReceivingUpdate;
        int mProgress;
        bool mHasDownloadableContent;
        int mDrawOrder;
        long mHighestResolution;
        long mMaxFileSize;
        int mImageCount;

        /// <summary>
        /// Keyed by IdToKey, so ids that share that string share one tag. The map owns the tags,
        /// and removal disposes them.
        /// </summary>
        static Dictionary<string, KmlOverlayTag_t> mTagMap = new Dictionary<string, KmlOverlayTag_t> ();
        
        
        public static unsafe KmlOverlayTag_t Overlay (Database.KmlOverlayDataId_t* aKmlOverlayId)
        {
            
            string key = null;
            key = KmlOverlayTag_t.IdToKey (aKmlOverlayId);
            KmlOverlayTag_t result;
            // A missing key creates and caches the tag, so Dictionary.Add in CreateTag never sees
            // a duplicate key from this path.
            if (!mTagMap.ContainsKey (key)) {
                result = CreateTag (aKmlOverlayId, key);
            } else {
                result = mTagMap[key];
            }
            return result;
        }

        public static void Flush ()
        {
            Module1.DisposeAll (mTagMap);
            mTagMap.Clear ();
        }

        /// <summary>
        /// A tag for the overlay data with the id. It keeps its own copy of the id; the overlay's
        /// other data comes in through HandleKmlOverlayDataUpdate.
        /// </summary>
        unsafe KmlOverlayTag_t (Database.KmlOverlayDataId_t* aKmlOverlayId)
        {
            // A zeroed native block receives a copy of the caller's id through
            // Module1.AssignKmlOverlayDataId.
            Database.KmlOverlayDataId_t* lId = (Database.KmlOverlayDataId_t*)Module1.NewZeroedBlock ((uint)sizeof (Database.KmlOverlayDataId_t));
            Module1.AssignKmlOverlayDataId (lId, aKmlOverlayId);
            mKmlOverlayId = new Native.OverlayDataIdHandle2 (lId);
            // The name is read from the id itself, 4 bytes in, not from the stored overlay data.
            mName = Module1.ToManagedString (Module1.GetNameString ((Database.Name_t*)((byte*)aKmlOverlayId + 4)));
            mDownloadDateString = string.Empty;
            // The tag counts as shown until the first update reports the stored visibility.
            mEnabled = true;
        }

        /// <summary>
        /// Overlay data ids are told apart by the second string of their name (at +32, as
        /// Module1.KmlOverlayIdEquals compares them), so that string is the key.
        /// </summary>
        static unsafe string IdToKey (Database.KmlOverlayDataId_t* aKmlOverlayId)
        {
            return Module1.ToManagedString ((NativeStd.NativeString*)((byte*)aKmlOverlayId + 32));
        }

        static unsafe KmlOverlayTag_t CreateTag (Database.KmlOverlayDataId_t* aKmlOverlayId, string aKey)
        {
            KmlOverlayTag_t lTag = new KmlOverlayTag_t (aKmlOverlayId);
            mTagMap.Add (aKey, lTag);
            return lTag;
        }

        /// <summary>
        /// Takes what the stored overlay data says: its ground overlay count and whether it is
        /// shown; stored images that no download is fetching are complete. Nothing is saved back
        /// while the update runs.
        /// </summary>
        unsafe void kovl_update (Database.KmlOverlayDataId_t* aId, Database.KmlOverlayData_t* aValue)
        {
            // The flag covers the whole update, and the finally block clears it even if a Module1
            // call throws.
            mReceivingUpdate = true;
            try {
                mGroundOverlayCount = (int)Module1.GetOverlayDataCount (aValue);
                mEnabled = Module1.IsKmlOverlayVisible (aValue);
                // A running download is never downgraded here. Queued or cancelled becomes
                // completed; for example, a cancelled tag that receives an update reports
                // completed.
                if (mDownloadState != DownloadState_t.eDownloadStarted) {
                    mDownloadState = DownloadState_t.eDownloadCompleted;
                }
            } finally {
                mReceivingUpdate = false;
            }
            // The event is raised after the flag is cleared, on every update, even when nothing
            // changed. It calls raise_DownloadChanged directly rather than OnDownloadChanged, so
            // an update never triggers a save.
            raise_DownloadChanged (this, EventArgs.Empty);
        }

        /// <summary>
        /// Marks the tag changed and writes its name to the stored overlay, unless the change came
        /// from the stored data itself.
        /// </summary>
        unsafe void SaveInternal ()
        {
            // While an update is being applied, nothing is saved and mHasChanged is left as it
            // was.
            if (!mReceivingUpdate) {
                mHasChanged = true;
                Module1.SaveKmlOverlay (Id, mName);
            }
        }

        /// <summary>
        /// The tag holds nothing but its id, which Dispose releases.
        /// </summary>
        void Cleanup ()
        {
            mHasChanged = false;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDownloadQueued ()
        {
            int q;
            if (mDownloadState == DownloadState_t.eDownloadQueued) {
                q = 1;
            } else {
                q = 0;
            }
            return q != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDownloadCancelled() {
            int q;
            if (mDownloadState == DownloadState_t.eDownloadCancelled) {
                q = 1;
            } else {
                q = 0;
            }
            return q != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDownloadStarted ()
        {
            int q;
            if (mDownloadState == DownloadState_t.eDownloadStarted) {
                q = 1;
            } else {
                q = 0;
            }
            return q != 0;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDownloadCompleted ()
        {
            int q;
            if (mDownloadState == DownloadState_t.eDownloadCompleted ) {
                q = 1;
            } else {
                q = 0;
            }
            return q != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanChangeDrawOrder (ref string aWarningMessage)
        {
            // Only a completed download allows the change. Queued, started and cancelled all set
            // the warning, and on success aWarningMessage is left untouched.
            bool result = IsDownloadCompleted ();
            if (!result) {
                aWarningMessage = Module1.GetResManager2 ().GetString ("Cannot change the draw order until the download is completed.");
            }
            return result;
        }
        
        #region Properties
        public unsafe Database.KmlOverlayDataId_t* Id {
            get {
                // The pointer is into the tag's own copy and is valid only until Dispose.
                return Native.OverlayDataIdHandle2.op_PointerDereference (this.mKmlOverlayId);
            }
        }
        
        public override string Name {
            get {
                return mName;
            }
            set {
                string q = null;
                // A null value throws here. The comparison ignores surrounding spaces: setting " A
                // " on a tag named "A" changes nothing and raises nothing, while "B " stores "B",
                // saves and raises NameChanged.
                q = value.Trim ();
                if (mName.Trim () != q) {
                    mName = q;
                    OnNameChanged (EventArgs.Empty);
                }
            }
        }
        
        public string DownloadDateString {
            get {
                return mDownloadDateString;
            }
        }
        
        public int GroundOverlayCount {
            get {
                return mGroundOverlayCount;
            }
        }
        
        public bool HasDownloadableContent {
			[return: MarshalAs(UnmanagedType.U1)]
            get {
                return mHasDownloadableContent;
            }
        }
        
        public int Progress {
            get {
                return mProgress;
            }
        }
        
        public int DrawOrder {
            get {
                return mDrawOrder;
            }
            set {
                // Setting the same value neither saves nor raises DrawOrderChanged.
                if (mDrawOrder != value) {
                    mDrawOrder = value;
                    OnDrawOrderChanged (EventArgs.Empty);
                }
            }
        }
        
        public long HighestResolution {
            get {
                return mHighestResolution;
            }
            // This setter, like those of MaxFileSize and ImageCount, only stores the value. There
            // is no save and no event.
            set {
                mHighestResolution = value;
            }
        }
        
        public long MaxFileSize {
            get {
                return mMaxFileSize;
            }
            set {
                mMaxFileSize = value;
            }
        }
        
        public int ImageCount {
            get {
                return mImageCount;
            }
            set {
                mImageCount = value;
            }
        }
        #endregion

        public static void HandleKmlOverlayDatasCleared ()
        {
           Flush ();
        }

        public static unsafe void HandleKmlOverlayDataErase (Database.KmlOverlayDataId_t* aId)
        {
            string key = IdToKey (aId);
            if (mTagMap.ContainsKey (key)) {
                // The tag is disposed and then its entry is removed. An id with no cached tag is
                // ignored.
                IDisposable tempVar = mTagMap[key];
                if (tempVar != null) {
                    tempVar.Dispose ();
                }
                mTagMap.Remove (key);
            }
        }
        
        public static unsafe void HandleKmlOverlayDataUpdate (Database.KmlOverlayDataId_t* aId, Database.KmlOverlayData_t* aValue)
        {
            string key = IdToKey (aId);
            // Only tags already in the map are updated. A tag created later keeps a count of 0
            // until the next update reaches it.
            if (mTagMap.ContainsKey (key)) {
                mTagMap[key].kovl_update (aId, aValue);
            }
        }

        protected void raise_DownloadChanged (object sender, EventArgs e)
        {
            // The delegate is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null to invoke.
            EventHandler handler = DownloadChanged;
            if (handler != null) {
                handler (sender, e);
            }
        }

        protected unsafe void raise_ProgressChanged (Database.KmlGroundOverlayId_t* aGroundOverlayId)
        {
            ProgressHandler_t handler = ProgressChanged;
            if (handler != null) {
                handler (aGroundOverlayId);
            }
        }

        protected void raise_DrawOrderChanged (object sender, EventArgs e)
        {
            EventHandler handler = DrawOrderChanged;
            if (handler != null) {
                handler (sender, e);
            }
        }
        
        #region Events Handlers
        protected void OnNameChanged (EventArgs e)
        {
            // Each On method calls SaveInternal before raising its event, so handlers run after
            // Module1.SaveKmlOverlay has been called, unless an update is being received.
            SaveInternal ();
            raise_NameChanged (this, e);
        }
        
        protected void OnDownloadChanged (EventArgs e)
        {
            SaveInternal ();
            raise_DownloadChanged (this, e);
        }
        
        protected void OnDrawOrderChanged (EventArgs e)
        {
            SaveInternal ();
            raise_DrawOrderChanged (this, e);
        }
        
        unsafe void HandleOverlayProgressChanged (Database.KmlOverlayDataId_t* aKovlId, Database.KmlGroundOverlayId_t* aGovlId, int aProgress)
        {
            // Reports for other overlays are ignored. Module1.KmlOverlayIdEquals decides the match
            // against this tag's own copy of the id.
            if (Module1.KmlOverlayIdEquals (aKovlId, Native.OverlayDataIdHandle2.op_PointerDereference (mKmlOverlayId))) {
                // Any value other than 100 moves a tag that is not yet started to started, once,
                // through OnDownloadChanged, which also saves. For example, 0 raises
                // DownloadChanged and then ProgressChanged, and a later 50 raises only
                // ProgressChanged. A value of 100 never changes the state.
                if (aProgress != 100 && mDownloadState != DownloadState_t.eDownloadStarted) {
                    mDownloadState = DownloadState_t.eDownloadStarted;
                    OnDownloadChanged (EventArgs.Empty);
                }
                mProgress = aProgress;
                raise_ProgressChanged (aGovlId);
            }
        }
        #endregion
        
        #region IDisposable Members
        
        /// <summary>
        /// The finally block releases the id handle even if Cleanup throws. Calls with disposing
        /// false do nothing.
        /// </summary>
        protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    Cleanup ();
                } finally {
                    mKmlOverlayId.Dispose();
                }
            }
        }
        
        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        #endregion
    }
}
