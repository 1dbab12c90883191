using System;
using System.Collections.Generic;

///////////////////////////
//
//  BaseStationContactsListCache_t.cs
//
///////////////////////////

#region Using Directives

#endregion Using Directives

namespace bc
{
internal class BaseStationContactsListCache_t : IDisposable
{

  //---------------------
  //
  //  Events
  //
  //---------------------

  #region Events

  public event BaseStationContactsCacheChangedHandler DisplayCacheChanged;
  /// <summary>
  /// Raised ahead of DisplayCacheChanged so handlers can act before the display list changes.
  /// </summary>
  public event BaseStationContactsCacheChangedHandler BeforeDisplayCacheChanged;

  #endregion Events


  //---------------------
  //
  //  Private
  //
  //---------------------

  #region Private

  private List<BaseStationContactListItem_t> mCache = new List<BaseStationContactListItem_t>();
  private bool mIsDog = true;

  #endregion Private


  ///---------------------
  ///
  ///  Public - Constructor, Destructor, Dispose.
  ///
  ///---------------------
  ///
  #region Public - Constructor, Destructor, Dispose.

  public BaseStationContactsListCache_t()
  {
  }

  /// <summary>
  /// Nothing to release yet; overrides can free resources here.
  /// </summary>
  protected virtual void Dispose(Boolean disposing)
  {
  }

  public void Dispose()
  {
    Dispose(true);
    // Keeps a finalizer in a derived class from running after explicit disposal.
    GC.SuppressFinalize(this);
  }

  #endregion Public - Constructor, Destructor, Dispose.


  //---------------------
  //
  //  Public - Methods
  //
  //---------------------

  #region Public - Methods

  public unsafe BaseStationContactListItem_t Find(NativeStd.NativeString* aContactName)
  {
    // The native name is converted again for each item; returns the first match by exact,
    // case-sensitive comparison, or null when none matches or the cache is empty.
    foreach (BaseStationContactListItem_t item in mCache)
    {
      if (item.ContactName == Module1.ToManagedString(aContactName))
      {
        return (item);
      }
    }

    return null;
  }

  /// <summary>
  /// Refills the cache with the contacts of the selected base station GPS (none when another
  /// group is selected); the display handlers are told before and after.
  /// </summary>
  public unsafe void Fill()
  {
    if (BeforeDisplayCacheChanged != null)
    {
      BeforeDisplayCacheChanged();
    }

    foreach (BaseStationContactListItem_t item in mCache)
    {
      item.Dispose();
    }
    mCache.Clear();

    BaseStationGps_t gps = Module1.GetSelection().SelectedDisplayGroup() as BaseStationGps_t;
    if (gps != null)
    {
      AddItems(gps.Contacts());
    }

    if (DisplayCacheChanged != null)
    {
      DisplayCacheChanged();
    }
  }

  public BaseStationContactListItem_t GetItem(int aIndex)
  {
    return mCache[aIndex];
  }

  /// <summary>
  /// Adds an item for each contact of the list that the cache does not hold yet (by name).
  /// </summary>
  public unsafe void AddItems(NativeStd.ContactSnapshotList* aContacts)
  {
    foreach (IntPtr snapshot in Module1.GetContactSnapshots(aContacts))
    {
      bsm.ContactSnapshot_t* contact = (bsm.ContactSnapshot_t*)snapshot;
      if (Find(&contact->mWptIdent) == null)
      {
        mCache.Add(new BaseStationContactListItem_t(contact));
      }
    }
  }

  /// <summary>
  /// Drops the items of the contacts of the list (by name).
  /// </summary>
  public unsafe void RemoveItems(NativeStd.ContactSnapshotList* aContacts)
  {
    foreach (IntPtr snapshot in Module1.GetContactSnapshots(aContacts))
    {
      BaseStationContactListItem_t item = Find(&((bsm.ContactSnapshot_t*)snapshot)->mWptIdent);
      if (item != null)
      {
        mCache.Remove(item);
        item.Dispose();
      }
    }
  }

  /// <summary>
  /// Refreshes the columns of every item from its contact, in the current units.
  /// </summary>
  public void UpdateItems()
  {
    foreach (BaseStationContactListItem_t item in mCache)
    {
      item.Update();
    }
  }

  #endregion Public - Methods


  //---------------------
  //
  //  Public - Properties
  //
  //---------------------

  #region Public - Properties

  public int Count
  {
    get
    {
      int rValue = this.mCache.Count;

      return (rValue);
    }
  }

  public bool IsDog
  {
    get
    {
      Boolean rValue;
      rValue = this.mIsDog;

      return (rValue);
    }
  }

  #endregion Public - Properties

}
}
