using System;

namespace bc
{

internal partial class Selection_t : Native.Singleton_t<Selection_t>
{
  public Boolean AllowsDeletion()
  {
    return SelectedDisplayGroup().CanDelete;
  }

  public Boolean AllowsRenaming()
  {
    return SelectedDisplayGroup().CanRename;
  }

  /// <summary>
  /// While suspended nothing is written into aDatabase.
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

  /// <summary>
  /// Clearing comes before setting the flag, so the current selection is emptied and later Set and
  /// SelectDisplayGroup calls are ignored until Resume.
  /// </summary>
  public void Suspend()
  {
    Clear();
    mSuspended = true;
  }

  public void Resume()
  {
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

  /// <summary>
  /// AllowsDeletion, AllowsRenaming, DataStore and GroupName all read through this same lookup, so
  /// each reflects the group selected at the moment of the call.
  /// </summary>
  public unsafe DisplayGroup_t SelectedDisplayGroup()
  {
    return Module1.GetDisplayGroupOf(mImpl);
  }

  public unsafe DataStore_t* DataStore()
  {
    return Module1.GetDisplayGroupOf(mImpl).DataStore;
  }

  public unsafe String GroupName()
  {
    return Module1.GetDisplayGroupOf(mImpl).Name;
  }

  /// <summary>
  /// Every Set overload below is a no-op while suspended; only the key type differs.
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
      Module1.SelectByTag(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.KmlOverlayDataId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectByTag(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.RouteId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectByTag(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.TrackId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectByTag(this.mImpl, aKey);
    }
  }

  public unsafe void Set(gdb.WaypointId_t* aKey)
  {
    if (!mSuspended)
    {
      Module1.SelectByTag(this.mImpl, aKey);
    }
  }

  private unsafe SelectionImpl_t* mImpl;
  private bool mSuspended;
}
} /* namespace */
