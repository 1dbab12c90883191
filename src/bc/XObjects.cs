/*
 * Declares the event contracts and callback signatures that managed UI code uses to exchange
 * notifications with native data and services. Interfaces group related events and operations,
 * such as active-item changes, database changes, list and folder changes, GPI file changes, device
 * capabilities and map editing tools, while the delegates fix the argument shapes those events
 * carry. Most delegates pass unmanaged pointers to native structures, so they are declared unsafe
 * and handlers receive addresses rather than managed values. Boolean parameters, returns and
 * properties are marked MarshalAs(UnmanagedType.U1), so they cross the native boundary as single
 * bytes.
 */
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Groups notifications about the active route, track, waypoint, KML overlay data and JNX
    /// overlay data. Every event uses the same ActiveDataEventHandler_t, so the handler signature
    /// does not say which kind of item fired; a subscriber tells them apart only by the event it
    /// attached to. Each kind follows the same pattern: a Before...Change event, a Changed event, a
    /// ChangedKey event, an Updated event and a Deleted event.
    /// </summary>
    internal interface ActiveDataEvents_t
    {
        /// <summary>
        /// The one event here that is not tied to a particular kind of item.
        /// </summary>
        event ActiveDataEventHandler_t ActiveDataChanged;
        event ActiveDataEventHandler_t BeforeActiveRouteChange;
        event ActiveDataEventHandler_t ActiveRouteChanged;
        event ActiveDataEventHandler_t ActiveRouteChangedKey;
        event ActiveDataEventHandler_t ActiveRouteUpdated;
        event ActiveDataEventHandler_t ActiveRouteDeleted;
        /// <summary>
        /// Only routes and tracks declare a sub-selection event; waypoints and the two overlay
        /// kinds have none.
        /// </summary>
        event ActiveDataEventHandler_t ActiveRouteSubSelectionChanged;
        event ActiveDataEventHandler_t BeforeActiveTrackChange;
        event ActiveDataEventHandler_t ActiveTrackChanged;
        event ActiveDataEventHandler_t ActiveTrackChangedKey;
        event ActiveDataEventHandler_t ActiveTrackUpdated;
        event ActiveDataEventHandler_t ActiveTrackDeleted;
        event ActiveDataEventHandler_t ActiveTrackSubSelectionChanged;
        event ActiveDataEventHandler_t BeforeActiveWaypointChange;
        event ActiveDataEventHandler_t ActiveWaypointChanged;
        event ActiveDataEventHandler_t ActiveWaypointChangedKey;
        event ActiveDataEventHandler_t ActiveWaypointUpdated;
        event ActiveDataEventHandler_t ActiveWaypointDeleted;
        event ActiveDataEventHandler_t BeforeActiveKmlOverlayDataChange;
        event ActiveDataEventHandler_t ActiveKmlOverlayDataChanged;
        event ActiveDataEventHandler_t ActiveKmlOverlayDataChangedKey;
        event ActiveDataEventHandler_t ActiveKmlOverlayDataUpdated;
        event ActiveDataEventHandler_t ActiveKmlOverlayDataDeleted;
        event ActiveDataEventHandler_t BeforeActiveJnxOverlayDataChange;
        event ActiveDataEventHandler_t ActiveJnxOverlayDataChanged;
        event ActiveDataEventHandler_t ActiveJnxOverlayDataChangedKey;
        event ActiveDataEventHandler_t ActiveJnxOverlayDataUpdated;
        event ActiveDataEventHandler_t ActiveJnxOverlayDataDeleted;
    }

    /// <summary>
    /// CancelEventArgs lets a handler set Cancel to true to veto the switch; aCurrentProfileId is
    /// the profile in effect when the event is raised.
    /// </summary>
    internal delegate void ActivityProfileBeforeChangeHandler_t(int aCurrentProfileId, System.ComponentModel.CancelEventArgs e);

    internal delegate void ActivityProfileChangedHandler_t(int aNewProfileId);

    internal delegate void ActivityProfileChanged_t();

    internal delegate void ActivityProfileListChanged_t(int aProfileId);

    /// <summary>
    /// Both ids arrive as pointers, so a handler reads them by dereferencing.
    /// </summary>
    internal unsafe delegate void ActivityProfileMigrated_t(int* aFromId, int* aToId);

    /// <summary>
    /// A handler can set aArgs.Cancel to true to refuse the exit; aFormHandle is the form the
    /// request concerns.
    /// </summary>
    internal delegate void AllowExit_t(System.ComponentModel.CancelEventArgs aArgs, System.Windows.Forms.Form aFormHandle);

    /// <summary>
    /// The vector is passed by address, not as a managed copy.
    /// </summary>
    internal unsafe delegate void AnimatorBearingHandler_t(geo.Vector_t* aVector);

    internal delegate void AnimatorDistanceHandler_t(double aDistance);

    internal delegate void AnimatorHandler_t();

    /// <summary>
    /// Distance and bearing arrive as plain doubles, while the position is passed by address.
    /// </summary>
    internal unsafe delegate void AnimatorPositionHandler_t(double aCurrentDistance, geo.Position_t* aPosition, double aBearing);

    internal delegate void AnimatorSpeedHandler_t(double aSpeed);

    internal delegate void AnimatorTimeHandler_t(string aTime);

    /// <summary>
    /// The bool return is marshaled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal delegate bool AppVersionChanged_t();

    /// <summary>
    /// The affected region is passed as a pointer to a native geo.Region_t.
    /// </summary>
    internal unsafe delegate void AreaChangedHandler_t(geo.Region_t* aRegion);

    internal delegate void AutoCompleteItemRequestHandler_t(AutoCompleteItemRequestArgs_t aArgs);

    internal delegate void AutoCompleteSearchRequestHandler_t(AutoCompleteSearchRequestArgs_t aArgs);

    internal partial class BackupRestore_t
    {
        /// <summary>
        /// Application data path held for the backup and restore logic.
        /// </summary>
        private string mAppDataPath;
        /// <summary>
        /// StringCollection accepts duplicate and null entries, so code reading it cannot assume
        /// the directories are unique or non-null.
        /// </summary>
        private System.Collections.Specialized.StringCollection mImageDirectories;
    }

    /// <summary>
    /// Contract for a popup balloon anchored to a PositionTag_t. BalloonBounds, Hidden and Priority
    /// are read-only here. ClientOwner and Closable are flags that callers can set.
    /// </summary>
    internal interface BalloonPopupIntf_t
    {
        /// <summary>
        /// aForcedRedraw crosses the native boundary as a one-byte bool.
        /// </summary>
        void BalloonPositionChanged([MarshalAs(UnmanagedType.U1)] bool aForcedRedraw);
        void HidePopup();
        void ShowPopup();

        /// <summary>
        /// Anchor point of the balloon. It uses the same PositionTag_t type as
        /// PositionableIntf_t.Position.
        /// </summary>
        PositionTag_t AnchorPosition { get; set; }

        /// <summary>
        /// Angle is a double with no range fixed by this contract.
        /// </summary>
        double Angle { get; set; }

        System.Drawing.Rectangle BalloonBounds { get; }

        bool ClientOwner
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        bool Closable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Read-only through this interface. ShowPopup and HidePopup are the only members declared
        /// here that relate to visibility.
        /// </summary>
        bool Hidden
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        BalloonPopupIntf_t.BalloonPriority_t Priority { get; }

        /// <summary>
        /// Priorities ascend numerically from eLow (0) to eSingleton (3), so they can be compared
        /// as ints. eHigh (2) is less than eSingleton (3).
        /// </summary>
        public enum BalloonPriority_t : int
        {
            eLow = 0,
            eMedium = 1,
            eHigh = 2,
            eSingleton = 3,
        }
    }

    internal delegate void BalloonsChangedHandler_t();

    internal delegate void BaseStationContactsCacheChangedHandler();

    internal interface BirdsEyeImageryToolIntf_t
    {
        event AreaChangedHandler_t SelectionAreaChanged;
        event AreaChangedHandler_t SelectionAreaFinished;
        event AreaChangedHandler_t SelectionAreaStarted;
    }

    internal delegate void BoatDataChangedHandler_t();

    /// <summary>
    /// This has the same parameter list as NotifyHandler, but the two are distinct delegate types.
    /// An instance of one cannot be assigned to the other directly, although the same method can be
    /// bound to either.
    /// </summary>
    internal delegate void BroadcastHandler(object sender, ControlListEventArgs e);

    internal delegate void CacheSizeChangedHandler();

    /// <summary>
    /// The cancelled downloads arrive as a single pointer to a native list.
    /// </summary>
    internal unsafe delegate void CancelledDownloads_t(NativeStd.DownloadList* aDownloads);

    /// <summary>
    /// The conflict-device events pass Globals.NativeSource pointers. The plain device Created and
    /// Updated events below pass Globals.CloudStorageDeviceRef pointers.
    /// </summary>
    internal unsafe delegate void CloudStorageConflictDeviceCreated_t(Globals.NativeSource* aDevice);

    internal unsafe delegate void CloudStorageConflictDeviceRemoved_t(Globals.NativeSource* aDevice);

    internal unsafe delegate void CloudStorageConflictDeviceUpdated_t(Globals.NativeSource* aDevice);

    internal unsafe delegate void CloudStorageDeviceCreated_t(Globals.CloudStorageDeviceRef* aDevice);

    internal unsafe delegate void CloudStorageDeviceUpdated_t(Globals.CloudStorageDeviceRef* aDevice);

    /// <summary>
    /// Carries only the credit consumption status value, not a service status.
    /// </summary>
    internal delegate void ConsumeCreditComplete_t(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus);

    /// <summary>
    /// Contract for an item in a tree of selectable controls. Items are linked through
    /// AddParent/AddChild and RemoveParent/RemoveChild, and each item exposes selection state.
    /// OnNotify and OnBroadcast have the exact signatures of NotifyHandler and BroadcastHandler, so
    /// one item's methods can be attached to another item's Notified and Broadcasted events.
    /// </summary>
    internal interface ControlListIntf
    {
        bool IsSelectable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        bool IsSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        bool IsTopLevel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Both readable and writable. Select and SelectByTag also choose an item, by reference or
        /// by tag.
        /// </summary>
        ControlListIntf SelectedItem { get; set; }

        event NotifyHandler Notified;
        event BroadcastHandler Broadcasted;
        event SelectionHandler SelectionChanged;
        event System.EventHandler ChildItemDoubleClicked;

        void AddListItem(ControlListIntf theItem);
        void RemoveListItem(ControlListIntf theItem);
        /// <summary>
        /// ClearAllChildren and ClearSelectableChildren are separate operations, so an
        /// implementation can remove only selectable children and keep the others.
        /// </summary>
        void ClearAllChildren();
        void ClearSelectableChildren();
        /// <summary>
        /// Results are written into a list the caller supplies rather than returned, so the caller
        /// creates and owns the list.
        /// </summary>
        void GetAllSelectable(System.Collections.Generic.List<ControlListIntf> aOutputList);
        void InvalidateControl();
        void OnNotify(object sender, ControlListEventArgs e);
        void OnBroadcast(object sender, ControlListEventArgs e);
        void AddParent(ControlListIntf aParent);
        void AddChild(ControlListIntf aChild);
        void RemoveParent(ControlListIntf aParent);
        void RemoveChild(ControlListIntf aChild);
        void Select(ControlListIntf aItem);
        void SelectByTag(object aTag);
    }

    /// <summary>
    /// One pointer per kind of data erased together. The order is waypoints (JsItem), routes
    /// (ForeachSource), tracks, KML overlay data, JNX overlay data and ground overlays.
    /// </summary>
    internal unsafe delegate void DatabaseBulkEraseHandler_t(NativeStd.JsItem* aWpts, NativeStd.ForeachSource* aRtes, NativeStd.TrackIdSet* aTrks, NativeStd.KmlOverlayDataIdSet* aKovls, NativeStd.JnxOverlayDataIdSet* aJovls, NativeStd.GovlList* aGovls);

    internal delegate void DatabaseEventHandler_t();

    /// <summary>
    /// Database change notifications grouped by data kind. Routes, tracks, waypoints, KML overlay
    /// data and JNX overlay data each have ChangeKey, Cleared, Erase, Insert and Update events. KML
    /// ground overlays have only Cleared, Erase and Update. BulkErase reports several kinds in one
    /// call. StartTransaction takes no arguments, while TransactionComplete delivers a
    /// TableChangeSet pointer.
    /// </summary>
    internal interface DatabaseEvents_t
    {
        /// <summary>
        /// Key changes pass both the old and the new id, so a subscriber can re-key anything it has
        /// cached under the old id.
        /// </summary>
        event DatabaseRouteChangeKeyEventHandler_t RouteChangeKey;
        event DatabaseEventHandler_t RoutesCleared;
        event DatabaseRouteEraseEventHandler_t RouteErase;
        event DatabaseRouteEventHandler_t RouteInsert;
        event DatabaseRouteEventHandler_t RouteUpdate;
        event DatabaseTrackChangeKeyEventHandler_t TrackChangeKey;
        event DatabaseEventHandler_t TracksCleared;
        event DatabaseTrackEraseEventHandler_t TrackErase;
        event DatabaseTrackEventHandler_t TrackInsert;
        event DatabaseTrackEventHandler_t TrackUpdate;
        event DatabaseWaypointChangeKeyEventHandler_t WaypointChangeKey;
        event DatabaseEventHandler_t WaypointsCleared;
        event DatabaseWaypointEraseEventHandler_t WaypointErase;
        event DatabaseWaypointEventHandler_t WaypointInsert;
        event DatabaseWaypointEventHandler_t WaypointUpdate;
        event DatabaseKmlOverlayDataChangeKeyEventHandler_t KmlOverlayDataChangeKey;
        event DatabaseEventHandler_t KmlOverlayDatasCleared;
        event DatabaseKmlOverlayDataEraseEventHandler_t KmlOverlayDataErase;
        event DatabaseKmlOverlayDataInsertEventHandler_t KmlOverlayDataInsert;
        event DatabaseKmlOverlayDataUpdateEventHandler_t KmlOverlayDataUpdate;
        event DatabaseJnxOverlayDataChangeKeyEventHandler_t JnxOverlayDataChangeKey;
        event DatabaseEventHandler_t JnxOverlayDatasCleared;
        event DatabaseJnxOverlayDataEraseEventHandler_t JnxOverlayDataErase;
        event DatabaseJnxOverlayDataInsertEventHandler_t JnxOverlayDataInsert;
        event DatabaseJnxOverlayDataUpdateEventHandler_t JnxOverlayDataUpdate;
        /// <summary>
        /// Ground overlays have no Insert event of their own; KmlOverlayDataInsert carries a ground
        /// overlay list with each inserted overlay.
        /// </summary>
        event DatabaseEventHandler_t KmlGroundOverlaysCleared;
        event DatabaseKmlGroundOverlayEraseEventHandler_t KmlGroundOverlayErase;
        event DatabaseKmlGroundOverlayUpdateEventHandler_t KmlGroundOverlayUpdate;
        event DatabaseBulkEraseHandler_t BulkErase;
        event DatabaseEventHandler_t StartTransaction;
        event DatabaseTransactionCompleteEventHandler_t TransactionComplete;
    }

    /// <summary>
    /// The old and new keys are both passed as pointers to gdb.JnxOverlayDataId_t.
    /// </summary>
    internal unsafe delegate void DatabaseJnxOverlayDataChangeKeyEventHandler_t(gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey);

    internal unsafe delegate void DatabaseJnxOverlayDataEraseEventHandler_t(gdb.JnxOverlayDataId_t* aOverlayId);

    internal unsafe delegate void DatabaseJnxOverlayDataInsertEventHandler_t(gdb.JnxOverlayDataId_t* aOverlayId, gdb.JnxOverlayData_t* aOverlay);

    internal unsafe delegate void DatabaseJnxOverlayDataUpdateEventHandler_t(gdb.JnxOverlayDataId_t* aOverlayId, gdb.JnxOverlayData_t* aOverlay);

    internal unsafe delegate void DatabaseKmlGroundOverlayEraseEventHandler_t(gdb.KmlGroundOverlayId_t* aId);

    internal unsafe delegate void DatabaseKmlGroundOverlayUpdateEventHandler_t(gdb.KmlGroundOverlayId_t* aId, gdb.KmlGroundOverlay_t* aValue);

    internal unsafe delegate void DatabaseKmlOverlayDataChangeKeyEventHandler_t(gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey);

    internal unsafe delegate void DatabaseKmlOverlayDataEraseEventHandler_t(gdb.KmlOverlayDataId_t* aOverlayId);

    /// <summary>
    /// Unlike the KML Update handler, Insert also receives a pointer to a native list of ground
    /// overlays.
    /// </summary>
    internal unsafe delegate void DatabaseKmlOverlayDataInsertEventHandler_t(gdb.KmlOverlayDataId_t* aOverlayId, gdb.KmlOverlayData_t* aOverlay, NativeStd.GovlsList* aGroundOverlays);

    internal unsafe delegate void DatabaseKmlOverlayDataUpdateEventHandler_t(gdb.KmlOverlayDataId_t* aOverlayId, gdb.KmlOverlayData_t* aOverlay);

    /// <summary>
    /// List ids arrive as int pointers and are read by dereferencing.
    /// </summary>
    internal unsafe delegate void DatabaseListEventHandler_t(int* aListId);

    internal unsafe delegate void DatabaseListFolderEventHandler_t(int* aListFolderId);

    /// <summary>
    /// Passes the moved folder's id and a parent id, both by pointer.
    /// </summary>
    internal unsafe delegate void DatabaseListFolderMovedEventHandler_t(int* aListFolderId, int* aParentId);

    internal unsafe delegate void DatabaseListMovedEventHandler_t(int* aListId, int* aParentId);

    internal unsafe delegate void DatabaseRouteChangeKeyEventHandler_t(gdb.RouteId_t* aOldKey, gdb.RouteId_t* aNewKey);

    internal unsafe delegate void DatabaseRouteEraseEventHandler_t(gdb.RouteId_t* aRouteId);

    internal unsafe delegate void DatabaseRouteEventHandler_t(gdb.RouteId_t* aRouteId, gdb.Route_t* aRoute);

    internal unsafe delegate void DatabaseTrackChangeKeyEventHandler_t(gdb.TrackId_t* aOldKey, gdb.TrackId_t* aNewKey);

    internal unsafe delegate void DatabaseTrackEraseEventHandler_t(gdb.TrackId_t* aTrackId);

    internal unsafe delegate void DatabaseTrackEventHandler_t(gdb.TrackId_t* aTrackId, gdb.Track_t* aTrack);

    /// <summary>
    /// The accumulated table changes are passed as one pointer to a native change set.
    /// </summary>
    internal unsafe delegate void DatabaseTransactionCompleteEventHandler_t(NativeStd.TableChangeSet* aTableChanges);

    internal unsafe delegate void DatabaseWaypointChangeKeyEventHandler_t(gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey);

    internal unsafe delegate void DatabaseWaypointEraseEventHandler_t(gdb.WaypointId_t* aWaypointId);

    internal unsafe delegate void DatabaseWaypointEventHandler_t(gdb.WaypointId_t* aWaypointId, gdb.Waypoint_t* aWaypoint);

    /// <summary>
    /// Capability and identity contract for a connected device. The Supports... flags are
    /// read-only, one-byte marshaled bools. Each Has... flag pairs with a value: HasUnitId with
    /// UnitId(), HasSoftwareVersion with SoftwareVersion(), HasVolumePrefix with VolumePrefix and
    /// HasPartNumber with PartNumber(). The flag is the only way this contract offers to tell a
    /// missing value from a real one, such as a UnitId() of 0.
    /// </summary>
    internal interface DeviceIntf_t
    {
        bool SupportsSendingGeotaggedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsReceivingGeotaggedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsReceivingKmlOverlays
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsReceivingJnxOverlays
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsLinkedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsSendingTracks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsMapTransfer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsReceiveAdventureLog
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsReceiveGeocacheVisits
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsSendingWaypoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsUserDataSync
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool SupportsAdmFiles
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Raw native pointer that callers can both read and replace, unlike the individual
        /// read-only Supports... flags.
        /// </summary>
        unsafe NativeStd.NativeObject* Capabilities { get; set; }

        bool HasUnitId
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool HasSoftwareVersion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool HasVolumePrefix
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        bool HasPartNumber
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Name and ShortName are read-only, while DeviceName can also be set.
        /// </summary>
        string Name { get; }

        string DeviceName { get; set; }

        string ShortName { get; }

        /// <summary>
        /// DeviceId, ParentDeviceId and DisplayId are separate settable strings.
        /// </summary>
        string DeviceId { get; set; }

        string ParentDeviceId { get; set; }

        string DisplayId { get; set; }

        string VolumePrefix { get; }

        /// <summary>
        /// The unit id is a uint. The software version is a ushort, so it cannot exceed 65535.
        /// </summary>
        uint UnitId();
        ushort SoftwareVersion();
        string PartNumber();
    }

    internal delegate void DisplayCacheChangedHandler();

    internal delegate void DisplayFilterChangedHandler();

    /// <summary>
    /// aUserAdded crosses the native boundary as a single byte.
    /// </summary>
    internal delegate void DisplayGroupAddedHandler_t(DisplayGroup_t aDisplayGroup, [MarshalAs(UnmanagedType.U1)] bool aUserAdded);

    internal delegate void DisplayGroupBeginRenameHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupCollapsedChangedHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupMovedHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupReadyStateChangedHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupRemovedHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupRenamedHandler_t(DisplayGroup_t aDisplayGroup);

    internal delegate void DisplayGroupUpdatedHandler_t(DisplayGroup_t aDisplayGroup);

    /// <summary>
    /// Reports the bounding box's tile count status.
    /// </summary>
    internal delegate void DownloadLimitsChanged_t(gcs.TileCountStatus_t aBoundingBoxStatus);

    internal delegate void DrawingToolsHandler_t();

    internal delegate void ErrorOccurred_t(string aErrorMessage);

    internal delegate void ErrorSoftwareUpdateHandler();

    /// <summary>
    /// Both estimates are passed as strings rather than numbers.
    /// </summary>
    internal delegate void EstimateOverlaySizeChanged_t(string aEstimateOverlayFileSize, string aEstimateOverlayAreaSize);

    /// <summary>
    /// Divide-tool contract. It is first given its tool through Initialize, then selected or
    /// deselected. DivisionLine takes a result structure supplied by the caller and also returns a
    /// pointer of the same type. Divide acts at a position for a Tool_t.ToolTarget_t.
    /// </summary>
    internal interface FeatureDivideIntf_t
    {
        void Initialize(FeatureDivideTool_t aTool);
        void Select();
        void Deselect();
        unsafe Globals.DivisionLineResult* DivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget);
        unsafe void Divide(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);
    }

    /// <summary>
    /// Extends FeatureInsertIntf_t and redeclares its members with identical signatures. A class
    /// with one public method per name implicitly satisfies both interfaces; explicit
    /// implementations would need one per interface.
    /// </summary>
    internal interface FeatureDrawIntf_t : FeatureInsertIntf_t
    {
        void Initialize(FeatureInsertTool_t aTool);

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget);

        void Select();
        void Deselect();

        [return: MarshalAs(UnmanagedType.U1)]
        bool SupportsDragging();

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);

        void Finish();

        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayAnnotatedRubberBand();

        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayPopupList();
    }

    /// <summary>
    /// Erase-tool contract. EraseSegment fills a caller-supplied result from start and stop search
    /// positions and returns a pointer of the same type. Erase takes start and stop positions
    /// directly.
    /// </summary>
    internal interface FeatureEraseIntf_t
    {
        void Initialize(FeatureEraseTool_t aTool);
        void Select();
        void Deselect();
        unsafe Globals.EraseSegmentResult* EraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget);
        unsafe void Erase(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget);
    }

    /// <summary>
    /// Base insert-tool contract: Initialize with a FeatureInsertTool_t, Select and Deselect,
    /// CanInsert, Start and AddPoints with polylines, then Finish. Two flags control whether an
    /// annotated rubber band and a popup list are displayed.
    /// </summary>
    internal interface FeatureInsertIntf_t
    {
        void Initialize(FeatureInsertTool_t aTool);
        void Select();
        void Deselect();

        [return: MarshalAs(UnmanagedType.U1)]
        bool SupportsDragging();

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget);

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget);

        void Finish();

        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayAnnotatedRubberBand();

        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayPopupList();
    }

    internal partial interface FeatureJoinIntf_t
    {
        /// <summary>
        /// Up, down, reverse and highlight each act on a single FeatureIntf_t.
        /// </summary>
        void MoveFeatureUp(FeatureJoinIntf_t.FeatureIntf_t aFeature);
        void MoveFeatureDown(FeatureJoinIntf_t.FeatureIntf_t aFeature);
        void ReverseFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature);
        void HighlightFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature);
        /// <summary>
        /// Finish and Rollback take no arguments and act on the join as a whole.
        /// </summary>
        void Finish();
        void Rollback();

        System.Collections.Generic.List<FeatureJoinIntf_t.FeatureIntf_t> Features { get; }

        string Caption();
        System.Drawing.Icon Icon();
    }

    /// <summary>
    /// Unlike the other feature tools, this contract declares no Initialize method.
    /// </summary>
    internal interface FeatureMovePointIntf_t
    {
        void Select();
        void Deselect();
        unsafe Globals.MoveLineResult* MoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);
        /// <summary>
        /// Returns a native DIB section pointer for a position and target.
        /// </summary>
        unsafe gdi.DibSection_t* DragImage(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);
        unsafe void MovePoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget);
    }

    /// <summary>
    /// eUninitialized is 0, so a default FindViewType_t field equals eUninitialized until it is
    /// set.
    /// </summary>
    internal enum FindViewType_t : int
    {
        eUninitialized = 0,
        eDetailed = 1,
        eTop = 2,
        eOptions = 3,
    }

    /// <summary>
    /// Search-result callback contract. Per-result methods such as POIFound and AreaFound receive
    /// each hit by pointer. SearchStarted and SearchCompleted frame the whole search, and the
    /// ...Complete methods report the end of individual categories.
    /// </summary>
    internal interface FinderClientIntf_t
    {
        unsafe void POIFound(fnd.PointResult_t* aPOI);
        unsafe void AreaFound(fnd.AreaResult_t* aArea);
        unsafe void GeocacheFound(occ.GeocacheResult_t* aGeocache);
        unsafe void AdventureFound(fnd.AdventureResult_t* aAdventureResult);
        unsafe void YelpResultFound(fnd.YelpResult_t* aYelpResult);
        unsafe void AdventureOutlineDownloaded(NativeStd.IlBuffer* aAdventureId);
        unsafe void AddressFound(fnd.StreetResult_t* aAddress);
        unsafe void TrailFound(Globals.TrailResult* aTrailResult);
        unsafe void UserDataFound(fnd.UserDataResult_t* aUserDataResult);
        unsafe void GpiFileDataFound(Globals.GpiFileDataResult* aGpiFileDataResult);
        /// <summary>
        /// Receives a native center-of-search structure by pointer.
        /// </summary>
        unsafe void NewCenterOfSearch(NativeStd.CenterOfSearch* aCenterOfSearch);
        void SearchStarted();
        void SearchCompleted();
        void POISearchComplete();
        void AddressSearchComplete();
        void DorlerenConnectActivitiesSearchComplete();
        void GeocacheSearchComplete();
        void NamedTrailsSearchComplete();
        void UserDataSearchComplete();
        void AdventureSearchComplete();
    }

    /// <summary>
    /// aErrorCode is an unsigned 32-bit code alongside the download pointer.
    /// </summary>
    internal unsafe delegate void FinishedDownloadWithError_t(net.Download_t* aDownload, uint aErrorCode);

    internal unsafe delegate void FinishedDownload_t(net.Download_t* aDownload);

    /// <summary>
    /// eFollowModeEnd shares the value 3 with eFollowBaseStation rather than lying past it. A loop
    /// with i &lt; eFollowModeEnd visits only values 0 to 2, while i &lt;= eFollowModeEnd covers
    /// all four modes. Unlike most types in this namespace, this enum is public.
    /// </summary>
    public enum FollowMode_t : int
    {
        eFollowNone = 0,
        eFollowSelected = 1,
        eFollowBoth = 2,
        eFollowBaseStation = 3,
        eFollowModeEnd = 3,
    }

    internal delegate void GeoSettingsChangedHandler_t();

    internal unsafe delegate void GpiFileManagerEventHandler_t(Globals.NativeGpiFile* aGpiFileItem);

    /// <summary>
    /// GpiFileAdded, GpiFileEnabled and GpiFileDisabled each carry one file. GpiFilesRemoved
    /// carries a list, so several files can be reported in one event.
    /// </summary>
    internal interface GpiFileManagerEvents_t
    {
        event GpiFileManagerEventHandler_t GpiFileAdded;
        event GpiFileManagerRemoveEventHandler_t GpiFilesRemoved;
        event GpiFileManagerEventHandler_t GpiFileEnabled;
        event GpiFileManagerEventHandler_t GpiFileDisabled;
    }

    internal unsafe delegate void GpiFileManagerRemoveEventHandler_t(NativeStd.NativeGpiFileList* aGpiFile);

    internal interface ImportControllerIntf_t
    {
        /// <summary>
        /// Receives an array of file paths and the display group they target.
        /// </summary>
        void ImportFiles(string[] aFiles, DisplayGroup_t aTarget);
    }

    /// <summary>
    /// aHasFailedDownloads crosses the native boundary as one byte.
    /// </summary>
    internal unsafe delegate void JnxOverlayDownloadHandler_t(gdb.JnxOverlayDataId_t* aOverlayDataId, [MarshalAs(UnmanagedType.U1)] bool aHasFailedDownloads);

    /// <summary>
    /// Carries the overlay id, a change record and a URL by pointer, plus a download state value.
    /// </summary>
    internal unsafe delegate void JnxOverlayProgressHandler_t(gdb.JnxOverlayDataId_t* aJovlId, map.OverlayChangeInfo_t* aChange, NativeStd.NativeString* aUrl, jnx.DownloadState_t aState);

    internal unsafe delegate void KmlOverlayDownloadHandler_t(gdb.KmlOverlayDataId_t* aOverlayDataId);

    /// <summary>
    /// Progress is a plain int, and the ground overlay id identifies which part of the KML overlay
    /// data it refers to.
    /// </summary>
    internal unsafe delegate void KmlOverlayProgressHandler_t(gdb.KmlOverlayDataId_t* aOverlayDataId, gdb.KmlGroundOverlayId_t* aGroundOverlayId, int aProgress);

    /// <summary>
    /// List events pass list ids by pointer. ListMoved also passes a parent id.
    /// </summary>
    internal interface ListEvents_t
    {
        event DatabaseListEventHandler_t ListAdded;
        event DatabaseListEventHandler_t ListRenamed;
        event DatabaseListEventHandler_t ListDeleted;
        event DatabaseListMovedEventHandler_t ListMoved;
    }

    /// <summary>
    /// Same pattern as ListEvents_t, applied to list folders.
    /// </summary>
    internal interface ListFolderEvents_t
    {
        event DatabaseListFolderEventHandler_t ListFolderAdded;
        event DatabaseListFolderEventHandler_t ListFolderRenamed;
        event DatabaseListFolderEventHandler_t ListFolderDeleted;
        event DatabaseListFolderMovedEventHandler_t ListFolderMoved;
    }

    internal delegate void MapDrawingStateHandler_t();

    /// <summary>
    /// Map view contract. Display() and Projector() return native interface pointers.
    /// DisplayEnabled is read-only here, so through this interface the state changes only via
    /// EnableDisplay and DisableDisplay.
    /// </summary>
    internal interface MapViewIntf_t
    {
        unsafe map.DisplayIntf_t* Display();
        unsafe map.GeoProjectorIntf_t* Projector();
        void Shutdown();
        void EnableDisplay();
        void DisableDisplay();

        string DisplayLabel { get; }

        bool DisplayEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }
    }

    internal delegate void MapViewsRequestedHandler_t();

    /// <summary>
    /// The display is passed as a native interface pointer.
    /// </summary>
    internal unsafe delegate void MasterChangedHandler_t(map.DisplayIntf_t* aDisplay);

    internal delegate void MesssageReceived_t();

    internal delegate void MoreInfoEventHandler_t(object aSender, FindResult_t aResult);

    internal delegate void NameChanged_t(string aOverlayName);

    internal delegate void NoRemoteCloudStorageDevicesFound_t();

    internal delegate void NotifyHandler(object sender, ControlListEventArgs e);

    internal delegate void OverlayFactoryClientConnectionStatusHandler_t();

    /// <summary>
    /// Delivers both the credit consumption status and the service status.
    /// </summary>
    internal delegate void OverlayFactoryClientConsumeCreditRequestHandler_t(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, gcs.ServiceStatus_t aServiceStatus);

    /// <summary>
    /// aSucceeded is a one-byte bool; the new balance arrives as a Globals.CreditBalance.
    /// </summary>
    internal delegate void OverlayFactoryClientRefundRequestHandler_t([MarshalAs(UnmanagedType.U1)] bool aSucceeded, Globals.CreditBalance aNewCreditBalanceSqKm, gcs.ServiceStatus_t aServiceStatus);

    internal delegate void OverlayFactoryClientSessionStartedHandler_t(gcs.ServiceStatus_t aServiceStatus);

    internal delegate void OverlayFactoryClientSubscriptionStatusRequestHandler_t(gcs.ServiceStatus_t aServiceStatus);

    internal delegate void OverlayFactoryClientTileMetaDataRequestHandler_t(gcs.ServiceStatus_t aServiceStatus);

    internal delegate void OverlayFactoryClientUnitExchangeRequestHandler_t([MarshalAs(UnmanagedType.U1)] bool aSucceeded, gcs.ServiceStatus_t aServiceStatus);

    internal delegate void OverlayFactoryClientValidationRequestHandler_t([MarshalAs(UnmanagedType.U1)] bool aSucceeded, gcs.ServiceStatus_t aServiceStatus);

    /// <summary>
    /// Paging contract. MyNumPages and MyCurrentPage are read-only uints, so page movement happens
    /// through the four Goto methods. NumberOfPagesChanged is a standard EventHandler event.
    /// </summary>
    internal interface PagingControlIntf_t
    {
        void GotoMyPreviousPage();
        void GotoMyNextPage();
        void GotoMyFirstPage();
        void GotoMyLastPage();

        event System.EventHandler NumberOfPagesChanged;

        uint MyNumPages { get; }

        uint MyCurrentPage { get; }
    }

    /// <summary>
    /// eNone is 0, so a default PanDirection_t means no panning. Values 1 to 4 are the straight
    /// directions and 5 to 8 the diagonals.
    /// </summary>
    internal enum PanDirection_t : int
    {
        eNone = 0,
        eUp = 1,
        eDown = 2,
        eLeft = 3,
        eRight = 4,
        eUpLeft = 5,
        eDownLeft = 6,
        eUpRight = 7,
        eDownRight = 8,
    }

    /// <summary>
    /// Each operation takes the BackgroundWorker and its DoWorkEventArgs, so it can be called from
    /// a DoWork handler. It can then use the worker's ReportProgress and CancellationPending and
    /// set aArgs.Result or aArgs.Cancel.
    /// </summary>
    internal interface PhotoShareModuleIntf_t
    {
        void Login(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
        void RequestAlbums(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
        void UploadPhotos(System.ComponentModel.BackgroundWorker aWorker, System.ComponentModel.DoWorkEventArgs aArgs);
        string Name();
    }

    /// <summary>
    /// A settable PositionTag_t paired with a PositionChanged event of the standard EventHandler
    /// type.
    /// </summary>
    internal interface PositionableIntf_t
    {
        event System.EventHandler PositionChanged;

        PositionTag_t Position { get; set; }
    }
}
