/*
 * Managed face of a single native selection: a private constructor creates the native
 * implementation, and Singleton_t provides the one instance. Most calls forward to Module1 with
 * that implementation. Suspend clears the selection and makes Set, SelectDisplayGroup and
 * BuildSelectionDatabase do nothing until Resume, while the insert, erase, next, previous and
 * clear calls still act. size adds up the item counts of the five per-kind containers.
 */
using System;

namespace bc
{

internal partial class Selection_t : Native.Singleton_t<Selection_t>
{
  /// <summary>
  /// Both permissions come from the currently selected display group, fetched anew on each call.
  /// </summary>
  public Boolean AllowsDeletion()
  {
    return SelectedDisplayGroup().CanDelete;
  }

  public Boolean AllowsRenaming()
  {
    return SelectedDisplayGroup().CanRename;
  }

  /// <summary>
  /// Skipped while suspended, leaving aDatabase as it was.
  /// </summary>
  public unsafe void BuildSelectionDatabase(gdb.Database_t* aDatabase)
  {
    if (!mSuspended)
    {
      Module1.BuildSelectionDatabase(mImpl, aDatabase);
    }
  }

  public unsafe SelectionEvents_t Events()
  {
    return Module1.GetSelectionEvents(mImpl);
  }

  public unsafe DatabaseEvents_t DatabaseEvents()
  {
    return (Module1.GetDatabaseEvents(mImpl));
  }

  public unsafe void Init(SortedOrderIntf_t aSortedOrder)
  {
    Module1.SetSortedOrder(mImpl, aSortedOrder);
  }

  public void Suspend()
  {
    // Clearing first means nothing stays selected during the suspension.
    Clear();
    mSuspended = true;
  }

  public void Resume()
  {
    // Does not bring back what Suspend cleared.
    mSuspended = false;
  }

  public unsafe void Unregister()
  {
    Module1.UnsubscribeDisplayGroupUpdated(mImpl);
  }

  public unsafe void SelectNext()
  {
    Module1.SelectNextGroup(mImpl);
  }

  public unsafe void SelectPrevious()
  {
    Module1.SelectPreviousGroup(mImpl);
  }

  public unsafe void SelectDisplayGroup(Guid aId)
  {
    if (!mSuspended)
    {
      Module1.SetSelectedGroupId(mImpl, aId);
    }
  }

  public unsafe DisplayGroup_t SelectedDisplayGroup()
  {
    return Module1.GetDisplayGroupOf(mImpl);
  }

  public unsafe DataStore_t* DataStore()
  {
    // Each of these getters asks for the selected display group again, so it reflects the group
    // selected at the time of the call.
    return Module1.GetDisplayGroupOf(mImpl).DataStore;
  }

  public unsafe String GroupName()
  {
    return Module1.GetDisplayGroupOf(mImpl).Name;
  }

  /// <summary>
  /// Ignored while suspended; the tag is passed to the native selection as given.
  /// </summary>
  public unsafe void Set(System.Object aTag)
  {
    if (!mSuspended)
    {
      Module1.SelectByTag(this.mImpl, aTag);
    }
  }

  public unsafe void Set(gdb.JnxOverlayDataId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectById(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.KmlOverlayDataId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectById(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.RouteId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectById(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.TrackId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectById(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.WaypointId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectById(this.mImpl, aKey);
    }
  }

  /// <summary>
  /// Empties the selection of user data and display group.
  /// </summary>
  public unsafe void Clear()
  {
    Module1.ClearSelection(mImpl);
  }

  // The selected items are kept in the native selection at the start of the implementation,
  // one multi-index container per kind; each container's index is 9 bytes in.

  public unsafe boost.multi_index.ContainerA* Wpts()
  {
    return Module1.GetWaypointIndex((Database.Selection_t*)mImpl);
  }

  public unsafe boost.multi_index.ContainerC* Rtes()
  {
    return Module1.GetRouteIndex((Database.Selection_t*)mImpl);
  }

  public unsafe boost.multi_index.ContainerB* Trks()
  {
    return Module1.GetTrackIndex((Database.Selection_t*)mImpl);
  }

  public unsafe boost.multi_index.ContainerD* Kovls()
  {
    return Module1.GetKmlOverlayIndex((Database.Selection_t*)mImpl);
  }

  public unsafe boost.multi_index.ContainerE* Jovls()
  {
    return Module1.GetJnxOverlayIndex((Database.Selection_t*)mImpl);
  }

  /// <summary>
  /// The number of selected items of every kind.
  /// </summary>
  public unsafe uint size()
  {
    // Each count is read from the index inside its container; for example, two waypoints and one
    // route selected give 3. The sum is unsigned.
    return Module1.GetIndexCountA((boost.multi_index.detail.IndexA*)((byte*)Wpts() + 9))
      + Module1.GetIndexCountB((boost.multi_index.detail.IndexB*)((byte*)Rtes() + 9))
      + Module1.GetIndexCountC((boost.multi_index.detail.IndexC*)((byte*)Trks() + 9))
      + Module1.GetIndexCountD((boost.multi_index.detail.IndexD*)((byte*)Kovls() + 9))
      + Module1.GetIndexCountE((boost.multi_index.detail.IndexE*)((byte*)Jovls() + 9));
  }

  public bool Empty()
  {
    // True only when none of the five kinds has a selected item.
    return size() == 0;
  }

  /// <summary>
  /// The native selection as the interface the map's render dataset reads it through.
  /// </summary>
  public unsafe SelectionIntf_t* SelectionIntf()
  {
    // A plain pointer cast; the implementation is read directly as that interface.
    return (SelectionIntf_t*)mImpl;
  }

  /// <summary>
  /// The database of the selected display group, which the selection picks from.
  /// </summary>
  public unsafe gdb.Database_t* DisplayDatabase()
  {
    return Module1.GetSelectionDisplayDatabase(mImpl);
  }

  /// <summary>
  /// A line for the status bar: how many items are selected.
  /// </summary>
  public string StatusString()
  {
    uint lCount = size();
    // No selection gives an empty string; one item picks the singular format and any other count
    // the plural. For example, 3 gives the "{0} items selected" text, looked up as a resource,
    // with 3 filled in.
    return lCount == 0 ? string.Empty : string.Format(Module1.GetResManager2().GetString(lCount == 1 ? "{0} item selected" : "{0} items selected"), lCount);
  }

  /// <summary>
  /// These insert and erase calls act even while suspended, unlike Set.
  /// </summary>
  public unsafe void WaypointInsert(gdb.WaypointId_t* aKey) { Module1.SelectionInsert(mImpl, aKey); }
  public unsafe void RouteInsert(gdb.RouteId_t* aKey) { Module1.SelectionInsert(mImpl, aKey); }
  public unsafe void TrackInsert(gdb.TrackId_t* aKey) { Module1.SelectionInsert(mImpl, aKey); }
  public unsafe void KmlOverlayDataInsert(gdb.KmlOverlayDataId_t* aKey) { Module1.SelectionInsert(mImpl, aKey); }
  public unsafe void JnxOverlayDataInsert(gdb.JnxOverlayDataId_t* aKey) { Module1.SelectionInsert(mImpl, aKey); }
  public unsafe void WaypointErase(gdb.WaypointId_t* aKey) { Module1.SelectionErase(mImpl, aKey); }
  public unsafe void RouteErase(gdb.RouteId_t* aKey) { Module1.SelectionErase(mImpl, aKey); }
  public unsafe void TrackErase(gdb.TrackId_t* aKey) { Module1.SelectionErase(mImpl, aKey); }
  public unsafe void KmlOverlayDataErase(gdb.KmlOverlayDataId_t* aKey) { Module1.SelectionErase(mImpl, aKey); }
  public unsafe void JnxOverlayDataErase(gdb.JnxOverlayDataId_t* aKey) { Module1.SelectionErase(mImpl, aKey); }

  // The one selection is made by Singleton_t.
  private unsafe Selection_t()
  {
    // The native implementation is created once here and held in mImpl; every other member goes
    // through it.
    mImpl = Module1.NewSelectionImpl();
  }

  private unsafe SelectionImpl_t* mImpl;
  /// <summary>
  /// Set by Suspend and cleared by Resume; checked only by the calls that change the selection.
  /// </summary>
  private bool mSuspended;
}
} /* namespace */
