/*
 * Hosts a bulk-edit tab that pairs an overlay list (left cell) with a draw-order panel (right
 * cell). ShowProperties hands the JNX and KML tags to the list. Each selection change in the list
 * clears the panel, then shows the selected KML overlay, or the selected JNX overlay if no KML one
 * is selected. HideProperties empties both controls, and disposal unhooks the list event before
 * doing so.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using gps;
using mvFormattedListView;
using Native;

namespace bc
{
  internal partial class BulkEditOverlayDrawOrderTab_t : System.Windows.Forms.UserControl, Native.PropertiesControlIntf_t
  { //implements PropertiesControlIntf_t
    private OverlayDrawOrderList_t mOverlayDrawOrderList;
    private ToolTip mToolTip;
    private DrawOrderControl_t mDrawOrderControl;
    private IContainer components;

    public BulkEditOverlayDrawOrderTab_t()
    : base()
    {
    // The flag stays false if InitializeComponent throws, so the finally block disposes the
    // half-built control before the exception propagates.
    bool flag = false;
    try
    {
      this.InitializeComponent();
      flag = true;
    }
    finally
    {
      if (!flag)
        base.Dispose(true);
    }
    }

    public void ShowProperties(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
    {
    this.mOverlayDrawOrderList.Display(aJnxTags, aKmlTags);
    }

    public virtual void HideProperties()
    {
      this.mOverlayDrawOrderList.HideDrawOrders();
      this.mDrawOrderControl.HideDrawOrder();
    }


    private void InitializeComponent()
    {
      TableLayoutPanel tableLayoutPanel;
      ComponentResourceManager ResourceManager = null;
      tableLayoutPanel = (TableLayoutPanel) null;
      this.components = (IContainer) new Container();
      ResourceManager = new ComponentResourceManager(typeof (BulkEditOverlayDrawOrderTab_t));
      this.mOverlayDrawOrderList = new OverlayDrawOrderList_t();
      this.mDrawOrderControl = new DrawOrderControl_t();
      this.mToolTip = new ToolTip(this.components);
      tableLayoutPanel = new TableLayoutPanel();
      tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      ResourceManager.ApplyResources((object) tableLayoutPanel, "theMainLayout");
      tableLayoutPanel.Controls.Add((Control) this.mOverlayDrawOrderList, 0, 0);
      tableLayoutPanel.Controls.Add((Control) this.mDrawOrderControl, 1, 0);
      tableLayoutPanel.Name = "theMainLayout";
      ResourceManager.ApplyResources((object) this.mOverlayDrawOrderList, "mOverlayDrawOrderList");
      this.mOverlayDrawOrderList.Name = "mOverlayDrawOrderList";
      this.mOverlayDrawOrderList.UseCompatibleStateImageBehavior = false;
      this.mOverlayDrawOrderList.SelectedIndexChanged += new EventHandler(this.HandleSelectedIndexChanged);
      ResourceManager.ApplyResources((object) this.mDrawOrderControl, "mDrawOrderControl");
      this.mDrawOrderControl.Name = "mDrawOrderControl";
      ResourceManager.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) tableLayoutPanel);
      this.Name = "BulkEditOverlayDrawOrderTab_t";
      tableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private void HandleSelectedIndexChanged(object aSender, EventArgs aArgs)
    {
      // Clears the panel first, so it ends up empty when the selection is no longer in the list.
      this.mDrawOrderControl.HideDrawOrder();
      if (this.mOverlayDrawOrderList.HasSelectedKml())
      {
        this.mDrawOrderControl.ShowDrawOrder(this.mOverlayDrawOrderList.SelectedKml());
      }
      else
      {
        if (!this.mOverlayDrawOrderList.HasSelectedJnx())
          return;
        this.mDrawOrderControl.ShowDrawOrder(this.mOverlayDrawOrderList.SelectedJnx());
      }
    }


    /// <summary>
    /// Stops showing the overlays, then releases the designer's components.
    /// </summary>
    private void ReleaseManagedResources()
    {
      // Unhooked first so that HideProperties, which clears the list, runs without this tab
      // responding to list events.
      this.mOverlayDrawOrderList.SelectedIndexChanged -= new EventHandler(this.HandleSelectedIndexChanged);
      this.HideProperties();
      if (this.components != null)
        this.components.Dispose();
    }

    protected override void Dispose(bool aDisposing)
    {
      // On the finalizer path only the base cleanup runs, with no managed cleanup.
      if (!aDisposing)
      {
        base.Dispose(false);
      }
      else
      {
        try
        {
          this.ReleaseManagedResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
    }
  }
}
