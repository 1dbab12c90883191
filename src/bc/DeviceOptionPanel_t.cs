/*
 * Device option panel: the constructor builds the controls and loads the current user settings
 * into them, and UpdateAppOptions writes the control states back into an ApplicationOptions_t. The
 * two radio buttons sit in one group box, so checking one unchecks the other. The constructor
 * checks mAdmFormat whenever mGpxFormat is unchecked, so any transfer mode other than eGpx shows
 * as ADM. Dispose releases the component container before the base dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
internal class DeviceOptionPanel_t : OptionPanel_t
{
  private Container components;
  private CheckBox mAutoMapSwitchCheck;
  private RadioButton mGpxFormat;
  private RadioButton mAdmFormat;

  /// <summary>
  /// Shows the user's device options: automatic switching to a map device's maps, and whether
  /// data on removable media is written as GPX files or as ADM files.
  /// </summary>
  public DeviceOptionPanel_t()
  {
    bool constructed = false;
    try
    {
      this.InitializeComponent();
      ApplicationOptions_t options = Module1.GetUserSettings().ApplicationOptions;
      this.mAutoMapSwitchCheck.Checked = options.SwitchToMapDeviceAutomatically;
      this.mGpxFormat.Checked = options.RemovableMediaTransferMode == ApplicationOptions_t.RemovableMediaTransferMode_t.eGpx;
      this.mAdmFormat.Checked = !this.mGpxFormat.Checked;
      constructed = true;
    }
    finally
    {
      // If InitializeComponent or reading the settings throws, the half-built panel is disposed
      // before the exception leaves the constructor.
      if (!constructed)
        base.Dispose(true);
    }
  }

  /// <summary>
  /// Writes the panel's choices into aOptions; nothing here can be invalid.
  /// </summary>
  public override void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
  {
    aOptions.SwitchToMapDeviceAutomatically = this.mAutoMapSwitchCheck.Checked;
    // Whenever GPX is unchecked, eAdm is saved.
    aOptions.RemovableMediaTransferMode = this.mGpxFormat.Checked ? ApplicationOptions_t.RemovableMediaTransferMode_t.eGpx : ApplicationOptions_t.RemovableMediaTransferMode_t.eAdm;
  }

  public override string Description => Module1.GetResManager2().GetString("Change device options");

  public override Image Icon => Module1.GetResManager().Image("DeviceOptionPanelIcon");

  public override string Text => Module1.GetResManager2().GetString("DEVICES");

  private void DisposeComponents()
  {
    if (this.components == null)
      return;
    ((IDisposable) this.components).Dispose();
  }

  private void InitializeComponent()
  {
    ComponentResourceManager resourceManager = new ComponentResourceManager(typeof (DeviceOptionPanel_t));
    this.mAutoMapSwitchCheck = new CheckBox();
    this.mGpxFormat = new RadioButton();
    this.mAdmFormat = new RadioButton();
    GroupBox theMapsGroup = new GroupBox();
    GroupBox theDeviceModeGroup = new GroupBox();
    TableLayoutPanel theMainTable = new TableLayoutPanel();
    theMapsGroup.SuspendLayout();
    theDeviceModeGroup.SuspendLayout();
    theMainTable.SuspendLayout();
    this.SuspendLayout();
    resourceManager.ApplyResources((object) theMapsGroup, "theMapsGroup");
    theMapsGroup.Controls.Add((Control) this.mAutoMapSwitchCheck);
    theMapsGroup.Name = "theMapsGroup";
    theMapsGroup.TabStop = false;
    resourceManager.ApplyResources((object) this.mAutoMapSwitchCheck, "mAutoMapSwitchCheck");
    this.mAutoMapSwitchCheck.Name = "mAutoMapSwitchCheck";
    this.mAutoMapSwitchCheck.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) theDeviceModeGroup, "theDeviceModeGroup");
    theDeviceModeGroup.Controls.Add((Control) this.mGpxFormat);
    theDeviceModeGroup.Controls.Add((Control) this.mAdmFormat);
    theDeviceModeGroup.Name = "theDeviceModeGroup";
    theDeviceModeGroup.TabStop = false;
    resourceManager.ApplyResources((object) this.mGpxFormat, "mGpxFormat");
    this.mGpxFormat.Name = "mGpxFormat";
    this.mGpxFormat.TabStop = true;
    this.mGpxFormat.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) this.mAdmFormat, "mAdmFormat");
    this.mAdmFormat.Name = "mAdmFormat";
    this.mAdmFormat.TabStop = true;
    this.mAdmFormat.UseVisualStyleBackColor = true;
    resourceManager.ApplyResources((object) theMainTable, "theMainTable");
    theMainTable.Controls.Add((Control) theMapsGroup, 0, 0);
    theMainTable.Controls.Add((Control) theDeviceModeGroup, 0, 1);
    theMainTable.Name = "theMainTable";
    resourceManager.ApplyResources((object) this, "$this");
    this.Controls.Add((Control) theMainTable);
    this.Name = "DeviceOptionPanel_t";
    theMapsGroup.ResumeLayout(false);
    theDeviceModeGroup.ResumeLayout(false);
    theDeviceModeGroup.PerformLayout();
    theMainTable.ResumeLayout(false);
    theMainTable.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
      try
      {
        this.DisposeComponents();
      }
      finally
      {
        // The finally block runs the base dispose even if disposing the components throws.
        base.Dispose(true);
      }
    else
      base.Dispose(false);
  }
}
}
