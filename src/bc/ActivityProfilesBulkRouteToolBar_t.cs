/*
 * Shows and changes one activity profile for a set of routes. DisplayActivityProfile stores the
 * routes, subscribes to database transactions and selects the profile the routes share, or 0 when
 * they differ. HideActivityProfile drops the routes and unsubscribes. Changes to the profile list
 * refresh the drop-down only while a non-empty route list is held.
 */
using System;
using System.Collections.Generic;
using NativeStd;
using Native;
using gdb;
using tr;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
internal partial class ActivityProfilesBulkRouteToolBar_t : ActivityProfilesToolBar_t
{
    private IList<RouteTag_t> mRoutes;

    public ActivityProfilesBulkRouteToolBar_t()
    {
        mRoutes = null;

        // Shown on the button whenever no drop-down item carries the working profile id.
        mUndefinedItem = new ToolStripMenuItem(Module1.GetResManager2().GetString("<Multiple>"));
        mToolStripDropDown.ToolTipText = Module1.GetResManager2().GetString("Choose an Activity Profile to use for route calculation.");
        this.BackColor = SystemColors.Window;
        this.GripStyle = ToolStripGripStyle.Hidden;
        this.RenderMode = ToolStripRenderMode.System;
    }

  public unsafe void DisplayActivityProfile(IList<RouteTag_t> aRoutes)
  {
    mRoutes = aRoutes;
    // Each call adds one transaction subscription, so it is to be matched by one
    // HideActivityProfile.
    Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
    SetActivityProfileSelection(ProfileSelection());
  }

  public unsafe void HideActivityProfile()
  {
    if (mRoutes != null)
    {
      mRoutes = null;
    }
    Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
  }

  protected override void HandleActivityProfileAdded(Int32 aProfileId)
  {
    if (mRoutes != null && mRoutes.Count > 0)
    {
      UpdateProfileToolStrip();
    }
  }

  protected override void HandleActivityProfileRemoved(Int32 aProfileId)
  {
    if (mRoutes != null && mRoutes.Count > 0)
    {
      UpdateProfileToolStrip();
    }
  }

  protected override void HandleActivityProfileUpdated(Int32 aProfileId)
  {
    if (mRoutes != null && mRoutes.Count > 0)
    {
      // A change to the shared profile goes through the selection path, which also refreshes the
      // strip; any other change only refreshes it.
      if (aProfileId == ProfileSelection())
      {
        SetActivityProfileSelection(aProfileId);
      }
      else
      {
        UpdateProfileToolStrip();
      }
    }
  }

  /// <summary>
  /// The drop-down is rebuilt in full from the profile manager on each refresh.
  /// </summary>
  protected override void UpdateProfileToolStripDropDown()
  {
    FillProfileToolStripDropDown();
  }

  /// <summary>
  /// A profile picked in the drop-down (its id is the item's tag) becomes the working one for
  /// all the routes; the owner hears of it through SelectedProfileChanged.
  /// </summary>
  protected override void HandleActivityClicked(object sender, EventArgs e)
  {
    ToolStripItem lItem = sender as ToolStripItem;
    if (lItem != null && lItem.Tag is Native.ValueHolder)
    {
      SetActivityProfileSelection((Native.ValueHolder)lItem.Tag);
    }
  }

  private void DisposeManaged()
  {
    HideActivityProfile();
  }

  /// <summary>
  /// Requires mRoutes to be set. Returns 0 when the list is empty, when routes differ
  /// or any has id 0, e.g. ids 3,3,5 give 0 and 3,3 give 3.
  /// </summary>
  protected Int32 ProfileSelection()
  {
    if (mRoutes.Count == 0)
    {
      return 0;
    }
    RouteTag_t lExpected = mRoutes[0];
    foreach (RouteTag_t route in mRoutes)
    {
      if (route.ProfileId != lExpected.ProfileId || route.ProfileId == 0)
      {
        return 0;
      }
    }
    return lExpected.ProfileId;
  }

  /// <summary>
  /// Runs after each database transaction. When the change set reports changes for the table passed
  /// here, the shared profile is worked out again from the routes and applied, which raises the
  /// change events if it differs.
  /// </summary>
  private unsafe void HandleTransactionComplete(TableChangeSet* aTableChanges)
  {
    Int32 lProfileId = ProfileSelection();

    if (Module1.HasTableChanges(aTableChanges, 1u))
    {
      SetActivityProfileSelection(lProfileId);
    }
  }

  /// <summary>
  /// Unsubscribes from transactions before the base toolbar releases its drop-down and listener.
  /// </summary>
  protected override void Dispose(Boolean isDisposing)
  {
    if (isDisposing)
    {
      try
      {
        DisposeManaged();
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
      base.Dispose(false);
    }
  }
}
} /* namespace */
