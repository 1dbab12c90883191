using System.Drawing;
using System.Windows.Forms;
using gpsu = Module1;

namespace bc
{
  /// <summary>
  /// The data list's construction: its header and cache, the timers its handlers start, and the
  /// rows it shows in virtual mode, which the cache makes from its keys when the list asks.
  /// </summary>
  internal partial class FolderDataList_t
  {
    public unsafe FolderDataList_t()
      {
      // The cache sorts by the header's columns, so the header comes first.
      mHeader = new FolderDataListHeader_t();
      mCache = new FolderDataListCache_t(mHeader);

      InitializeComponent();

      mHoverTimer = new Timer(components);
      mHoverTimer.Interval = SystemInformation.MouseHoverTime;
      mHoverTimer.Tick += new System.EventHandler(HandleHoverTimerTick);
      mSizeChangedTimer = new Timer(components);
      mSizeChangedTimer.Interval = 500;
      mSizeChangedTimer.Tick += new System.EventHandler(HandleSizeChangedTimerTick);
      mSuspendLabelEditTimer = new Timer(components);
      mSuspendLabelEditTimer.Interval = SystemInformation.DoubleClickTime;
      mSuspendLabelEditTimer.Tick += new System.EventHandler(HandleSuspendLabelEditTimerTick);
      mContextMenuBoldFont = new Font(mContextMenu.Font, FontStyle.Bold);

      DoubleBuffered = true;
      SmallImageList = mCache.FolderDataListImageList.ImageList;
      RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(mCache.HandleRetrieveVirtualItem);
      ItemDrag += new ItemDragEventHandler(HandleItemDrag);
      mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler(HandleBeforeDisplayCacheChange);
      mCache.DisplayCacheChanged += new DisplayCacheChangedHandler(HandleDisplayCacheChanged);
      mCache.DisplayFilterChanged += new DisplayFilterChangedHandler(HandleDisplayFilterChanged);
      mWaypointInsertHandler = new DatabaseWaypointEventHandler_t(HandleWaypointInsert);
      gpsu.GetSelection().DatabaseEvents().WaypointInsert += mWaypointInsertHandler;
      gpsu.GetSelection().DatabaseEvents().WaypointUpdate += mWaypointInsertHandler;
      mRouteInsertHandler = new DatabaseRouteEventHandler_t(HandleRouteInsert);
      mTrackInsertHandler = new DatabaseTrackEventHandler_t(HandleTrackInsert);
      mRouteEraseHandler = new DatabaseRouteEraseEventHandler_t(HandleRouteErase);
      mTrackEraseHandler = new DatabaseTrackEraseEventHandler_t(HandleTrackErase);
      mWaypointEraseHandler = new DatabaseWaypointEraseEventHandler_t(HandleWaypointErase);
      gpsu.GetSelection().DatabaseEvents().RouteInsert += mRouteInsertHandler;
      gpsu.GetSelection().DatabaseEvents().RouteUpdate += mRouteInsertHandler;
      gpsu.GetSelection().DatabaseEvents().TrackInsert += mTrackInsertHandler;
      gpsu.GetSelection().DatabaseEvents().TrackUpdate += mTrackInsertHandler;
      gpsu.GetSelection().DatabaseEvents().RouteErase += mRouteEraseHandler;
      gpsu.GetSelection().DatabaseEvents().TrackErase += mTrackEraseHandler;
      gpsu.GetSelection().DatabaseEvents().WaypointErase += mWaypointEraseHandler;
      mKmlOverlayDataInsertHandler = new DatabaseKmlOverlayDataInsertEventHandler_t(HandleKmlOverlayDataInsert);
      gpsu.GetSelection().DatabaseEvents().KmlOverlayDataInsert += mKmlOverlayDataInsertHandler;
      mKmlOverlayDataUpdateHandler = new DatabaseKmlOverlayDataUpdateEventHandler_t(HandleKmlOverlayDataUpdate);
      mKmlOverlayDataEraseHandler = new DatabaseKmlOverlayDataEraseEventHandler_t(HandleKmlOverlayDataErase);
      gpsu.GetSelection().DatabaseEvents().KmlOverlayDataUpdate += mKmlOverlayDataUpdateHandler;
      gpsu.GetSelection().DatabaseEvents().KmlOverlayDataErase += mKmlOverlayDataEraseHandler;

      mHeader.Initialize(this);
      mHeader.DisplayFilter(mCache.CurrentFilter);
      // The details view: the simple view's name column sizes itself to its rows (width -2),
      // which Mono's list cannot do in virtual mode.
      ShowColumnHeader = true;

      ApplicationOptions_t Options = gpsu.GetUserSettings().ApplicationOptions;
      mCache.SortCache(gpsu.FindColumnHeader(Columns, Options.DataViewSortByColumn, -1), Options.DataViewSortOrder);

      // The list starts following the selection (Suspend and Resume alternate from here).
      Resume();
      }

    private DatabaseWaypointEventHandler_t mWaypointInsertHandler;
    private DatabaseRouteEventHandler_t mRouteInsertHandler;
    private DatabaseTrackEventHandler_t mTrackInsertHandler;
    private DatabaseRouteEraseEventHandler_t mRouteEraseHandler;
    private DatabaseTrackEraseEventHandler_t mTrackEraseHandler;
    private DatabaseWaypointEraseEventHandler_t mWaypointEraseHandler;
    private DatabaseKmlOverlayDataInsertEventHandler_t mKmlOverlayDataInsertHandler;
    private DatabaseKmlOverlayDataUpdateEventHandler_t mKmlOverlayDataUpdateHandler;
    private DatabaseKmlOverlayDataEraseEventHandler_t mKmlOverlayDataEraseHandler;

    /// <summary>
    /// A waypoint stored or changed in the database may belong to the group shown: its keys are
    /// read again.
    /// </summary>
    private unsafe void HandleWaypointInsert(Database.WaypointId_t* aKey, Database.Waypoint_t* aValue)
      {
      mCache.Fill();
      }

    // A route or track stored, changed or erased, or a waypoint erased, changes the keys as well.

    private unsafe void HandleRouteInsert(gdb.RouteId_t* aKey, gdb.Route_t* aValue) => mCache.Fill();

    private unsafe void HandleTrackInsert(gdb.TrackId_t* aKey, gdb.Track_t* aValue) => mCache.Fill();

    private unsafe void HandleRouteErase(gdb.RouteId_t* aKey) => mCache.Fill();

    private unsafe void HandleTrackErase(gdb.TrackId_t* aKey) => mCache.Fill();

    private unsafe void HandleWaypointErase(Database.WaypointId_t* aKey) => mCache.Fill();

    /// <summary>
    /// A KML overlay stored in the database may belong to the group shown: its keys are read
    /// again.
    /// </summary>
    private unsafe void HandleKmlOverlayDataInsert(Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue, NativeStd.GovlsList* aGovls)
      {
      mCache.Fill();
      }

    // A KML overlay changed (renamed) or erased changes the keys as well.

    private unsafe void HandleKmlOverlayDataUpdate(Database.KmlOverlayDataId_t* aKey, Database.KmlOverlayData_t* aValue) => mCache.Fill();

    private unsafe void HandleKmlOverlayDataErase(Database.KmlOverlayDataId_t* aKey) => mCache.Fill();
  }
}
