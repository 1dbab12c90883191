/*
 * Manages a device that holds user data. It batches database changes into timed sends and tracks
 * whether a send is running or more changes are waiting. Before a database is merged onto the
 * device, it checks the database's KML overlays, JNX overlays and geotagged photos against the
 * device's limits and shows a message box when a check fails. It keeps queues of KML and JNX
 * overlays that wait before a send, and keeps them in step with database events for erasures and
 * key changes. On dispose it releases its native handles in a fixed chain. Control runs from
 * UpdateDatabase through the timer to HandleTimeout, then SendData, then FinishedSending or
 * FinishedSendingWithError.
 */
using Native;
using NativeStd;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal abstract partial class DataDevice_t : Device_t
    {
        /// <summary>
        /// Handle to the physical device. PhysicalDevicePtr builds a new DeviceHandle from it, and
        /// Dispose releases it last of all.
        /// </summary>
        protected readonly DeviceHandle mPhysicalDevice;
        protected readonly Native.DatabaseHandle mGfiDatabase;
        /// <summary>
        /// HasShutdown treats a null result from this handle's Get() as the device having shut
        /// down.
        /// </summary>
        protected readonly DataStoreHandle2 mDataStore;
        /// <summary>
        /// May be null. HasPendingTransfersToDevice, PrepareSyncSending and DisposeManagedResources
        /// check for null, but SetUpdateInterval and UpdateDatabase use it directly, so those two
        /// need the timer to exist.
        /// </summary>
        protected Timer mUpdateTimer;
        /// <summary>
        /// Set when UpdateDatabase is called during a send. FinishedSending then restarts the timer
        /// so those changes go out in a later send.
        /// </summary>
        protected bool mPendingChanges;
        /// <summary>
        /// Set by HandleTimeout just before SendData. Cleared by FinishedSending and
        /// FinishedSendingWithError.
        /// </summary>
        protected bool mTransferInProgress;
        protected readonly XjHandle mSupportedJnxFileVersions;
        /// <summary>
        /// For these three limits, -1 means no limit, and each check is skipped at -1. The uint
        /// setters cast without a check, so setting uint.MaxValue stores -1.
        /// </summary>
        protected int mMaxKmlImages;
        protected int mMaxKmlImageFileSize;
        protected int mMaxKmlImageResolution;
        /// <summary>
        /// Holds extensions already passed through NormalizeImageExtension.
        /// HasUnsupportedKmlImageType normalizes the database's extensions the same way before it
        /// compares them.
        /// </summary>
        protected List<string> mAllowedFileType;
        /// <summary>
        /// The two overlay queues. HasQueuedOverlayTransfer reads both, and the event handlers
        /// unsubscribe once both are empty.
        /// </summary>
        protected readonly JvHandle mQueuedKovls;
        protected readonly JwHandle mQueuedJovls;
        protected readonly FolderDatabaseHandle2 mFolderDatabaseImpl;
        protected readonly NeHandle mGpiLocations;
        public abstract gdx.DeviceType_t DeviceType();
        /// <summary>
        /// The devices make their transfer algorithm with the device (their handles are set in
        /// their constructors), so Initialize has nothing more to create by default.
        /// </summary>
        protected virtual void CreateTransferAlgorithm() { }
        protected abstract unsafe GpsDataTransfer_t* TransferAlgorithm();

        /// <summary>
        /// By default there is no send location and no adventures path (empty strings), and the
        /// transfer type is the enum's default value.
        /// </summary>
        public virtual string SendLocation() => "";

        public virtual gdx.UserDataTransferType_t UserDataTransferType() => default(gdx.UserDataTransferType_t);

        public virtual string AdventuresPath() => "";

        public void SetUpdateInterval(int aInterval) => mUpdateTimer.Interval = aInterval;

        /// <summary>
        /// While no send is running, Stop followed by Start restarts the full interval, so a burst
        /// of calls leads to a single send one interval after the last call. During a send, the
        /// call only sets the pending flag. SendPending is raised in both cases.
        /// </summary>
        public void UpdateDatabase()
        {
            if (!mTransferInProgress)
            {
                mUpdateTimer.Stop();
                mUpdateTimer.Start();
            }
            else mPendingChanges = true;
            raise_SendPending(this);
        }

        /// <summary>
        /// Each of the three checks is skipped when the database has none of that content. The
        /// &amp;&amp; chain stops at the first check that fails, so only that check's message box
        /// appears and the later checks do not run.
        /// </summary>
        public virtual unsafe bool AllowsMerging(Database.Database_t* aDatabase) => (Module1.IsDatabaseTuEmpty(aDatabase) || KmlMergeAllowed(aDatabase)) && (Module1.IsDatabaseToEmpty(aDatabase) || JnxMergeAllowed(aDatabase)) && (!Module1.HasGeoTaggedPhotos(aDatabase) || GeoTaggedPhotosMergeAllowed(aDatabase));

        public override unsafe DataStore_t* DataStore => (DataStore_t*)DataStoreHandle2.op_PointerDereference(mDataStore);

        public override bool HasFolderDatabase => true;

        public override unsafe gfi.Database_t* FolderDatabase => Native.DatabaseHandle.op_PointerDereference(mGfiDatabase);

        /// <summary>
        /// The first three checks each show their own message and return at once, in a fixed order.
        /// The four limit checks below all run, so a single message can list every limit that was
        /// exceeded.
        /// </summary>
        private unsafe bool KmlMergeAllowed(Database.Database_t* aDatabase)
        {
            string errstr = null;
            bool toomanyimg; bool unsupportedsize; bool unsupportedtype; bool unsupportedres;
            string assocbuffer = null;
            int num;
            if (!SupportsReceivingKmlOverlays) 
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("Custom Map feature is not supported"), DeviceName), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (HasNoValidKmlOverlays(aDatabase)) 
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("The selected Dorleren Custom Map(s) have incomplete images and will not be sent."), DeviceName), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (HasMissingKmlOverlayImages(aDatabase)) 
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("One or more selected Dorleren Custom Map(s) have missing image(s)."), DeviceName), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            toomanyimg = HasTooManyKmlImages(aDatabase);
            unsupportedres = HasUnsupportedKmlResolution(aDatabase);
            unsupportedtype = HasUnsupportedKmlImageType(aDatabase);
            unsupportedsize = HasUnsupportedKmlImageSize(aDatabase);
            if (toomanyimg || unsupportedres || unsupportedtype || unsupportedsize)
            {
                errstr = string.Format(Module1.GetResManager2().GetString("Custom Map Image Limitations Exceeded"), DeviceName);
                errstr += "\n";
                // The allowed types are joined with the localized "or" between them. For the list
                // [JPG, PNG] the result is JPG, then the "or" string, then PNG. If no types are
                // registered, this line is left out even though the type check failed.
                if (unsupportedtype && mAllowedFileType.Count > 0)
                {
                    var enumerator = mAllowedFileType.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        string current = enumerator.Current;
                        if (!string.IsNullOrEmpty(assocbuffer))
                        {
                            assocbuffer += Module1.GetResManager2().GetString("or");
                        }
                        assocbuffer += current;
                    }
                    errstr += "\n";
                    errstr += string.Format(Module1.GetResManager2().GetString("Unsupported Custom Map Image Type"), assocbuffer);
                }
                if (unsupportedres && mMaxKmlImageResolution != -1)
                {
                    // The limit is divided by 1048576 (1024×1024) with integer division. For
                    // example, 3145728 becomes 3, and any limit below 1048576 is shown as 0. The
                    // file-size line below does the same.
                    int num10 = mMaxKmlImageResolution / 1048576;
                    errstr += "\n";
                    errstr += string.Format(Module1.GetResManager2().GetString("Unsupported Custom Map Image Resolution"), num10);
                }
                if (unsupportedsize && mMaxKmlImageFileSize != -1)
                {
                    num = mMaxKmlImageFileSize / 1048576;
                    errstr += "\n";
                    errstr += string.Format(Module1.GetResManager2().GetString("Unsupported Custom Map Image Size"), num);
                }
                // The image count limit is shown as stored, with no scaling.
                if (toomanyimg && mMaxKmlImages != -1) {
                    errstr += "\n"; errstr += string.Format(Module1.GetResManager2().GetString("Too many Custom Map Images"), mMaxKmlImages); }
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, errstr, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in this order: support for the feature, then file versions, then failed
        /// downloads. Only the first failure is reported.
        /// </summary>
        private unsafe bool JnxMergeAllowed(Database.Database_t* aDatabase)
        {
            if (!SupportsReceivingJnxOverlays)
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("BirdsEye Imagery feature is not supported"), DeviceName), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (HasUnsupportedJnxFileVersion(aDatabase))
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, Module1.GetResManager2().GetString("Removed Unsupported Jnx"), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (HasFailedALaCarteJnxOverlays(aDatabase))
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("One or more selected BirdsEye Imagery have failed to download completely."), DeviceName), Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The message uses the Warning icon rather than Error, but it still returns false, which
        /// blocks the merge.
        /// </summary>
        private unsafe bool GeoTaggedPhotosMergeAllowed(Database.Database_t* aDatabase)
        {
            if (!SupportsReceivingGeotaggedPhotos)
            {
                MessageBox.Show(Module1.GetApplication().MainWindowHandle, string.Format(Module1.GetResManager2().GetString("Geotagged photos feature is not supported"), DeviceName), Module1.GetResManager2().GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CreateTransferAlgorithm does nothing unless a subclass overrides it.
        /// </summary>
        public override void Initialize() => CreateTransferAlgorithm();
        /// <summary>
        /// Does nothing by default. FinishedSendingWithError calls it to read data back from the
        /// device.
        /// </summary>
        public virtual void ReceiveData()
        {
        }

        /// <summary>
        /// Does nothing by default. HandleTimeout calls it once the timer fires.
        /// </summary>
        public virtual void SendData()
        {
        }
        /// <summary>
        /// True while a send is running, while the timer is running (Enabled), while either overlay
        /// queue holds an entry, or when the base class reports a pending transfer. AbortTransfer
        /// uses this to decide whether to raise SendCancelled.
        /// </summary>
        public override bool HasPendingTransfersToDevice => mTransferInProgress || (mUpdateTimer != null && mUpdateTimer.Enabled) || HasQueuedOverlayTransfer()!=false || base.HasPendingTransfersToDevice;

        /// <summary>
        /// Changes that arrived during the send were only flagged. Starting the timer here
        /// schedules a later send for them, and SendFinished is raised after that.
        /// </summary>
        public virtual void FinishedSending()
        {
            mTransferInProgress = false;
            if (mPendingChanges)
            {
                mPendingChanges = false;
                mUpdateTimer.Start();
            }
            raise_SendFinished(this);
        }

        /// <summary>
        /// Unlike FinishedSending, this drops the pending changes and does not restart the timer.
        /// Unless the device has shut down, it reads the device's data back through ReceiveData.
        /// </summary>
        public virtual void FinishedSendingWithError()
        {
            mTransferInProgress = false;
            mPendingChanges = false;
            if (!HasShutdown()) ReceiveData();
            raise_SendFinishedWithError(this);
        }

        public virtual void FinishedReceiving() => raise_ReceiveFinished(this);

        public virtual void FinishedReceivingWithError() => raise_ReceiveFinishedWithError(this);

        /// <summary>
        /// Stopping the timer makes it fire once per schedule. The in-progress flag is set before
        /// SendData, so any UpdateDatabase calls during the send only set the flag. After shutdown,
        /// nothing is sent.
        /// </summary>
        private void HandleTimeout(object myObject, EventArgs myEventArgs)
        {
            mUpdateTimer.Stop();
            mPendingChanges = false;
            if (!HasShutdown())
            {
                mTransferInProgress = true;
                SendData();
            }
        }

        public unsafe bool HasShutdown() => mDataStore.Get() == null;

        /// <summary>
        /// True when either queue is non-empty; false only when both are empty.
        /// </summary>
        private unsafe bool HasQueuedOverlayTransfer()
        {
            return (Module1.IsKmlOverlayMapEmpty((KmlOverlayMap*)mQueuedKovls.op_MemberSelection()) && Module1.IsJnxOverlayMapEmpty((JnxOverlayMap*)mQueuedJovls.op_MemberSelection())) ? false : true;
        }

        /// <summary>
        /// After the id is removed, SendCancelled is raised if nothing else is pending. The overlay
        /// events are unsubscribed once both queues are empty.
        /// </summary>
        private unsafe void AbortTransfer(Database.JnxOverlayDataId_t* aOverlay)
        {
            Module1.EraseFromJnxOverlayMap((JnxOverlayMap*)mQueuedJovls.op_MemberSelection(), aOverlay);
            if (!HasPendingTransfersToDevice) raise_SendCancelled(this);
            if (!HasQueuedOverlayTransfer()) UnsubscribeFromOverlayEvents();
        }

        private unsafe void AbortTransfer(Database.KmlOverlayDataId_t* aOverlay)
        {
            Module1.EraseFromKmlOverlayMap((KmlOverlayMap*)mQueuedKovls.op_MemberSelection(), aOverlay);
            if (!HasPendingTransfersToDevice) raise_SendCancelled(this);
            if (!HasQueuedOverlayTransfer()) UnsubscribeFromOverlayEvents();
        }

        /// <summary>
        /// Attaches six handlers. Each call adds another set of subscriptions, so calls need to
        /// pair with UnsubscribeFromOverlayEvents to keep handlers from running twice.
        /// </summary>
        private unsafe void SubscribeToOverlayEvents()
        {
            Module1.GetOverlayManagerSingleton().KmlOverlayCompleted += HandleOverlayCompleted;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.KmlOverlayDataChangeKey += HandleKmlOverlayDataChangeKey;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.KmlOverlayDataErase += HandleKmlOverlayDataErase;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.JnxOverlayDataChangeKey += HandleJnxOverlayDataChangeKey;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.JnxOverlayDataErase += HandleJnxOverlayDataErase;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.BulkErase += HandleBulkErase;
        }

        private unsafe void UnsubscribeFromOverlayEvents()
        {
            Module1.GetOverlayManagerSingleton().KmlOverlayCompleted -= HandleOverlayCompleted;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.KmlOverlayDataChangeKey -= HandleKmlOverlayDataChangeKey;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.KmlOverlayDataErase -= HandleKmlOverlayDataErase;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.JnxOverlayDataChangeKey -= HandleJnxOverlayDataChangeKey;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.JnxOverlayDataErase -= HandleJnxOverlayDataErase;
            Module1.GetFolderDatabase().AllData.DatabaseEvents.BulkErase -= HandleBulkErase;
        }

        /// <summary>
        /// A send starts now: a send that the update timer still had scheduled is no longer
        /// needed, and the changes made so far go with this one.
        /// </summary>
        protected virtual void PrepareSyncSending()
        {
            // The timer is null after DisposeManagedResources, hence the check.
            if (mUpdateTimer != null)
            {
                mUpdateTimer.Stop();
            }
            mPendingChanges = false;
        }

        /// <summary>
        /// The places of the device where custom POI (GPI) files go; empty when it takes none.
        /// </summary>
        public unsafe ListTree* GpiFileLocations => (ListTree*)NeHandle.op_PointerDereference(mGpiLocations);

        // ---- the overlay checks of a merge (AllowsMerging): the facts of the overlays in the
        // database come from the engine, the device's limits are kept here (-1: no limit) ----

        private unsafe bool HasNoValidKmlOverlays(Database.Database_t* aDatabase) => Module1.CountValidKmlOverlays(aDatabase) == 0;

        private unsafe bool HasMissingKmlOverlayImages(Database.Database_t* aDatabase) => Module1.HasMissingKmlOverlayImages(aDatabase);

        /// <summary>
        /// With a limit of 10, 11 images gives true and 10 gives false. At -1 the result is always
        /// false. The resolution and size checks below compare the largest value the same way.
        /// </summary>
        private unsafe bool HasTooManyKmlImages(Database.Database_t* aDatabase) => mMaxKmlImages != -1 && Module1.CountKmlOverlayImages(aDatabase) > mMaxKmlImages;

        private unsafe bool HasUnsupportedKmlResolution(Database.Database_t* aDatabase) => mMaxKmlImageResolution != -1 && Module1.GetLargestKmlImageResolution(aDatabase) > mMaxKmlImageResolution;

        private unsafe bool HasUnsupportedKmlImageSize(Database.Database_t* aDatabase) => mMaxKmlImageFileSize != -1 && Module1.GetLargestKmlImageFileSize(aDatabase) > mMaxKmlImageFileSize;

        /// <summary>
        /// True when an image of the overlays has a type (file extension) the device does not
        /// take; a device that registered no types takes none.
        /// </summary>
        private unsafe bool HasUnsupportedKmlImageType(Database.Database_t* aDatabase)
        {
            // Returns true at the first extension not in the allowed list. A database with no
            // image types gives false.
            foreach (string extension in Module1.GetKmlImageTypes(aDatabase))
            {
                if (!mAllowedFileType.Contains(Module1.NormalizeImageExtension(extension))) return true;
            }
            return false;
        }

        private unsafe bool HasUnsupportedJnxFileVersion(Database.Database_t* aDatabase)
        {
            // Returns true at the first JNX file version that the device's supported versions do
            // not contain.
            foreach (int version in Module1.GetJnxFileVersions(aDatabase))
            {
                if (!Module1.ContainsJnxFileVersion(SupportedJnxFileVersions, version)) return true;
            }
            return false;
        }

        private unsafe bool HasFailedALaCarteJnxOverlays(Database.Database_t* aDatabase) => Module1.HasFailedALaCarteJnxOverlays(aDatabase);

        // ---- the queued overlays (the overlays that wait for their download before the send):
        // trees of ids, the count at +28 and the id at +12 of a node (Module1.GeoValues.cs) ----

        private static unsafe uint QueueCount(void* aQueue) => *(uint*)((byte*)aQueue + 28);

        /// <summary>
        /// A queued KML overlay has finished its download: it leaves the queue and the device's
        /// data is sent.
        /// </summary>
        private unsafe void HandleOverlayCompleted(Database.KmlOverlayDataId_t* aOverlayId)
        {
            KmlOverlayMap* queue = (KmlOverlayMap*)mQueuedKovls.op_MemberSelection();
            // Comparing the count before and after the erase shows whether this device had queued
            // the id. Completions for ids it had not queued are ignored. When the id is removed,
            // the events are dropped once both queues are empty, and UpdateDatabase schedules the
            // send.
            uint count = QueueCount(queue);
            Module1.EraseFromKmlOverlayMap(queue, aOverlayId);
            if (QueueCount(queue) != count)
            {
                if (!HasQueuedOverlayTransfer()) UnsubscribeFromOverlayEvents();
                UpdateDatabase();
            }
        }

        /// <summary>
        /// A queued overlay that is deleted is no longer sent; one whose key changes stays queued
        /// under the new key.
        /// </summary>
        private unsafe void HandleKmlOverlayDataErase(Database.KmlOverlayDataId_t* aOverlayId)
        {
            KmlOverlayMap* queue = (KmlOverlayMap*)mQueuedKovls.op_MemberSelection();
            // AbortTransfer runs only when the erased id was in this device's queue. The JNX
            // handler below follows the same rule.
            uint count = QueueCount(queue);
            Module1.EraseFromKmlOverlayMap(queue, aOverlayId);
            if (QueueCount(queue) != count) AbortTransfer(aOverlayId);
        }

        private unsafe void HandleJnxOverlayDataErase(Database.JnxOverlayDataId_t* aOverlayId)
        {
            JnxOverlayMap* queue = (JnxOverlayMap*)mQueuedJovls.op_MemberSelection();
            uint count = QueueCount(queue);
            Module1.EraseFromJnxOverlayMap(queue, aOverlayId);
            if (QueueCount(queue) != count) AbortTransfer(aOverlayId);
        }

        private unsafe void HandleKmlOverlayDataChangeKey(Database.KmlOverlayDataId_t* aOldKey, Database.KmlOverlayDataId_t* aNewKey)
        {
            // The new key is inserted only when the old key was queued, so unrelated overlays are
            // never added. The insert result is not used.
            KmlOverlayMap* queue = (KmlOverlayMap*)mQueuedKovls.op_MemberSelection();
            uint count = QueueCount(queue);
            Module1.EraseFromKmlOverlayMap(queue, aOldKey);
            if (QueueCount(queue) != count)
            {
                KmlOverlayInsertResult result;
                Module1.InsertKmlOverlayCore(queue, &result, aNewKey);
            }
        }

        private unsafe void HandleJnxOverlayDataChangeKey(Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey)
        {
            // Same as the KML case, for the JNX queue.
            JnxOverlayMap* queue = (JnxOverlayMap*)mQueuedJovls.op_MemberSelection();
            uint count = QueueCount(queue);
            Module1.EraseFromJnxOverlayMap(queue, aOldKey);
            if (QueueCount(queue) != count)
            {
                JnxOverlayInsertResult result;
                Module1.InsertJnxOverlayCore(queue, &result, aNewKey);
            }
        }

        /// <summary>
        /// Every erased KML and JNX overlay is dropped from the queues as by a single erase.
        /// </summary>
        private unsafe void HandleBulkErase(JsItem* aWpts, ForeachSource* aRtes, TrackIdSet* aTrks, KmlOverlayDataIdSet* aKovls, JnxOverlayDataIdSet* aJovls, GovlList* aGovls)
        {
            // Each set is walked from the first node that the head points to until the walk
            // returns to the head. Each id is passed to the single-erase handler, so each queued
            // id goes through its own AbortTransfer. Waypoints, routes, tracks and the last list
            // are ignored.
            if (aKovls != null)
            {
                byte* head = Module1.TreeHead(aKovls);
                for (byte* node = (byte*)*(uint*)head; node != head; node = Module1.TreeNextNode(node, head))
                {
                    HandleKmlOverlayDataErase((Database.KmlOverlayDataId_t*)(node + 12));
                }
            }
            if (aJovls != null)
            {
                byte* head = Module1.TreeHead(aJovls);
                for (byte* node = (byte*)*(uint*)head; node != head; node = Module1.TreeNextNode(node, head))
                {
                    HandleJnxOverlayDataErase((Database.JnxOverlayDataId_t*)(node + 12));
                }
            }
        }

        /// <summary>
        /// Stops the send timer and the queue's subscriptions.
        /// </summary>
        private unsafe void DisposeManagedResources()
        {
            // The Tick handler is removed before the timer is disposed, and the field is set to
            // null so later null checks see that the timer is gone.
            if (mUpdateTimer != null)
            {
                mUpdateTimer.Stop();
                mUpdateTimer.Tick -= HandleTimeout;
                mUpdateTimer.Dispose();
                mUpdateTimer = null;
            }
            // When the queues are empty, the handlers have already unsubscribed themselves, so
            // unsubscribing is done only while something is queued.
            if (HasQueuedOverlayTransfer()) UnsubscribeFromOverlayEvents();
        }

        /// <summary>
        /// The nested finally blocks release each handle even if an earlier release throws. The
        /// order is managed resources, then the base class, then the handles in reverse order of
        /// their field declarations, ending with the physical device. When aDisposing is false,
        /// only the base class is called.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mGpiLocations.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mFolderDatabaseImpl.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mQueuedJovls.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        mQueuedKovls.Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            mSupportedJnxFileVersions.Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                mDataStore.Dispose();
                                            }
                                            finally
                                            {
                                                try
                                                {
                                                    mGfiDatabase.Dispose();
                                                }
                                                finally
                                                {
                                                    mPhysicalDevice.Dispose();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else base.Dispose(false);
        }

        /// <summary>
        /// Writes a new DeviceHandle built from mPhysicalDevice into the caller's variable.
        /// </summary>
        public void PhysicalDevicePtr(ref DeviceHandle aDevice) => aDevice = new DeviceHandle(mPhysicalDevice);

        public override Class_t Class => Device_t.Class_t.eData;

        public unsafe gfi.Database_t* GfiDatabase() => Native.DatabaseHandle.op_PointerDereference(mGfiDatabase);

        /// <summary>
        /// Converts the same database that GfiDatabase returns.
        /// </summary>
        public unsafe Database.Database_t* GdbDatabase() => Module1.ToGdbDatabase(mGfiDatabase.op_MemberSelection());

        public uint MaxKmlImages
        {
            // Setting uint.MaxValue stores -1, which means no limit. The two setters below behave
            // the same way.
            set => mMaxKmlImages = (int)value;
        }

        public uint MaxKmlImageFileSize
        {
            set => mMaxKmlImageFileSize = (int)value;
        }

        public uint MaxKmlImageResolution
        {
            set => mMaxKmlImageResolution = (int)value;
        }

        public unsafe StdObjectXj* SupportedJnxFileVersions => XjHandle.op_PointerDereference(mSupportedJnxFileVersions);

        /// <summary>
        /// Normalizing here matches the comparison in HasUnsupportedKmlImageType.
        /// </summary>
        public void AddAllowedKmlFileType(string aExtension) => mAllowedFileType.Add(Module1.NormalizeImageExtension(aExtension));

        /// <summary>
        /// Returns true with no further calls when nothing is locked. Since HasLockedOverlays
        /// returns false unless overridden, a device that does not override it always gets true.
        /// </summary>
        public unsafe bool UnlockJnxOverlays(Database.Database_t* aDatabase) => HasLockedOverlays(aDatabase) ? Module1.UnlockLockedOverlays(this, aDatabase, true) : true;

        public virtual unsafe bool HasLockedOverlays(Database.Database_t* aDatabase) => false;

        public virtual unsafe bool IsOverlayLocked(Database.JnxOverlayData_t* aOverlay) => false;

        /// <summary>
        /// Creates the child with an empty name. Merge only passes the call on to the base class.
        /// </summary>
        public override DisplayGroup_t CreateChild() => CreateChild(string.Empty);
        public override void Merge(DisplayGroup_t aSource) => base.Merge(aSource);


    }
}
