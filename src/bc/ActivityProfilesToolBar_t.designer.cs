using System;
using System.Collections.Generic;
using System.ComponentModel;
using Native;
using tr;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
internal abstract partial class ActivityProfilesToolBar_t : ClickThroughToolStrip_t
{
  /// <summary>
  /// The drop-down of profiles, and a listener that tells the toolbar when the profile list
  /// changes (the listener's event sink is held at its +4, Module1.ConstructListenerRoot).
  /// </summary>
  protected unsafe ActivityProfilesToolBar_t()
  {
    mWorkingProfileId = 0;
    InitializeComponent();

    ProfileListenerEvents_t lEvents = new ProfileListenerEvents_t();
    lEvents.ActivityProfileAdded += HandleActivityProfileAdded;
    lEvents.ActivityProfileRemoved += HandleActivityProfileRemoved;
    lEvents.ActivityProfileUpdated += HandleActivityProfileUpdated;
    ActivityProfileListener_t* lListener = (ActivityProfileListener_t*)Module1.@new((uint)sizeof(ActivityProfileListener_t));
    *(uint*)lListener = 0;
    Module1.ConstructListenerRoot((NativeStd.ProfileListenerRoot*)((byte*)lListener + 4), lEvents);
    mActivityProfileListener = new Native.ActivityProfileListenerHandle(lListener);
  }

  /// <summary>
  /// The button shows the working profile as its menu item does: its icon and name, or "None".
  /// </summary>
  protected void UpdateProfileToolStripButton()
  {
    foreach (ToolStripItem lItem in mToolStripDropDown.DropDownItems)
    {
      if (lItem.Tag is Native.ValueHolder && (Int32)(Native.ValueHolder)lItem.Tag == mWorkingProfileId)
      {
        mToolStripDropDown.SelectItem(lItem);
        return;
      }
    }
    if (mUndefinedItem != null)
    {
      mToolStripDropDown.SelectItem(mUndefinedItem);
    }
  }

  /// <summary>
  /// Fills the drop-down: an item per visible profile (the working one even when hidden), then
  /// "None" and the item that opens the profile options.
  /// </summary>
  protected unsafe void FillProfileToolStripDropDown()
  {
    mToolStripDropDown.DropDownItems.Clear();
    foreach (Int32 lProfileId in Module1.GetProfileIds(Module1.GetProfileManager()))
    {
      pro.Profile_t* lProfile = Module1.GetProfile(Module1.GetProfileManager(), lProfileId);
      if (lProfileId == mWorkingProfileId || !Module1.IsProfileHidden(lProfile))
      {
        mToolStripDropDown.DropDownItems.Add(Module1.CreateActivityProfileMenuItem(HandleActivityClicked, lProfileId, false));
      }
    }
    Module1.AddNoProfileItem(mToolStripDropDown, HandleActivityClicked);
    Module1.AddEditProfilesItem(mToolStripDropDown, HandleEditProfilesClicked);
  }

  private void HandleEditProfilesClicked(object sender, EventArgs e)
  {
    Module1.GetUserSettings().ShowActivityProfilesPanel(mWorkingProfileId);
  }

  public Int32 SelectedActivityProfileId
  {
    get
    {
      return mWorkingProfileId;
    }
  }

  public event ActivityProfileBeforeChangeHandler_t BeforeSelectedProfileChanged;

  public event ActivityProfileChangedHandler_t SelectedProfileChanged;

  protected void raise_BeforeSelectedProfileChanged(Int32 aProfileId, System.ComponentModel.CancelEventArgs e)
  {
    ActivityProfileBeforeChangeHandler_t lHandler = BeforeSelectedProfileChanged;
    if (lHandler != null)
    {
      lHandler(aProfileId, e);
    }
  }

  protected void raise_SelectedProfileChanged(Int32 aProfileId)
  {
    ActivityProfileChangedHandler_t lHandler = SelectedProfileChanged;
    if (lHandler != null)
    {
      lHandler(aProfileId);
    }
  }

  protected virtual void SetActivityProfileSelection(Int32 aProfileId)
  {
    System.ComponentModel.CancelEventArgs args = null;

    args = new System.ComponentModel.CancelEventArgs();

    if (mWorkingProfileId != aProfileId)
    {
      raise_BeforeSelectedProfileChanged(mWorkingProfileId, args);

      if (!args.Cancel)
      {
        mWorkingProfileId = aProfileId;
        raise_SelectedProfileChanged(mWorkingProfileId);
      }
    }
    UpdateProfileToolStrip();
  }

  protected virtual void UpdateProfileToolStrip()
  {
    UpdateProfileToolStripDropDown();
    UpdateProfileToolStripButton();
  }
  
  #region Windows Form Designer generated code
  private void InitializeComponent()
  { 
    ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivityProfilesToolBar_t));
    this.ImageScalingSize = new Size(19, 19);
    this.mToolStripDropDown = new Native.ToolStripDropDownButton_t();
    this.mToolStripDropDown.ShowBorder(true);
    this.mToolStripDropDown.ImageScaleWidth = this.ImageScalingSize.Width;
    this.SuspendLayout();
    // 
    // mToolStripDropDown
    // 
    resources.ApplyResources(this.mToolStripDropDown, "mToolStripDropDown");
    this.mToolStripDropDown.Name = "mToolStripDropDown";
    this.Items.AddRange(new ToolStripItem[] {this.mToolStripDropDown});
    this.ResumeLayout(false);
  }
  #endregion

  #region Private Member Data
  protected int mWorkingProfileId;
  protected System.ComponentModel.Container components;
  protected Native.ToolStripDropDownButton_t mToolStripDropDown;
  protected ToolStripMenuItem mUndefinedItem;
  protected readonly Native.ActivityProfileListenerHandle mActivityProfileListener;
  #endregion Private Member Data

  protected abstract void HandleActivityClicked(object sender, EventArgs e);
  protected abstract void HandleActivityProfileAdded(Int32 aProfileId);
  protected abstract void HandleActivityProfileRemoved(Int32 aProfileId);
  protected abstract void HandleActivityProfileUpdated(Int32 aProfileId);
  protected abstract void UpdateProfileToolStripDropDown();
  protected override void Dispose(Boolean isDisposing)
  {
    if (isDisposing)
    {
      try
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      finally
      {
        try
        {
          base.Dispose(true);
        }
        finally
        {
          mActivityProfileListener.Dispose();
        }
      }
    }
    else
    {
      base.Dispose(false);
    }
  }
}
} /* namespace */
