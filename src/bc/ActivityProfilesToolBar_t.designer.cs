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
