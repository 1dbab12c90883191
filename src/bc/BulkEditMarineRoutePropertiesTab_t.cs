/*
 * Edits the colour, boat and links of several routes at once. ShowProperties stores the routes,
 * fills the controls with shared values, attaches the control handlers through Register and
 * subscribes to transaction completion; HideProperties undoes both, and Redisplay runs the two in
 * turn. A handler writes only to routes whose value differs and then sets mSuspendUpdate, so the
 * next completed transaction is skipped as the page's own. Other transactions for which
 * Module1.HasTableChanges reports changes rebuild the page.
 */
using System;


using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Data;


using System.Windows.Forms;

using System.Drawing;
using Native;

namespace bc {
internal partial class BulkEditMarineRoutePropertiesTab_t : System.Windows.Forms.UserControl, PropertiesControlIntf_t {

    
#region  Construction
/// <summary>
/// If InitializeComponent or a resource lookup throws, init_success stays false and the finally
/// disposes the control.
/// </summary>
public BulkEditMarineRoutePropertiesTab_t() :base() {
    bool init_success = false;

    try {
       //
       // Required for Windows Form Designer support
       //
        InitializeComponent();

        mColor.NoSelectionText = Module1.GetResManager2().GetString("<Multiple>");

        mName.ReadOnly = true ;

        mBoats.NoSelectionText = Module1.GetResManager2().GetString("<Multiple>");

        init_success = true;
    }
    finally {
        if ( !init_success) {
            base.Dispose(true);
        }
    }
}
#endregion
#region  Dispose
protected override void Dispose(bool disposing) {
    if (disposing) {
        try {
            FinalizeMembers();
        }
        finally {
            base.Dispose( true);
        }
    }
    else {
        base.Dispose( false);
    }
}
#endregion




/// <summary>
/// Undoes what ShowProperties attached, so a following ShowProperties does not add each handler
/// twice.
/// </summary>
public virtual unsafe void HideProperties() {
    Unregister();

    Module1.GetSelection().DatabaseEvents().TransactionComplete -= new 
        DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete );
}

/// <summary>
/// Shows what the routes have in common: the colour, the boat and the links when all routes
/// share them ("<Multiple>" otherwise); the name box tells how many routes are edited. A change
/// made here goes to every route.
/// </summary>
public unsafe void ShowProperties(IList<RouteTag_t> aRoutes) {
    mRoutes = aRoutes;
    mName.Text = string.Format(Module1.GetResManager2().GetString("{0} Routes"), aRoutes.Count);

    // Each flag starts true only for a non-empty list and turns false at the first route that
    // differs from route 0. Example: colours red, red, blue give sameColor false, so the colour
    // box is left without a selection and shows its <Multiple> text.
    bool sameColor = aRoutes.Count > 0;
    bool sameBoat = aRoutes.Count > 0;
    bool sameLinks = aRoutes.Count > 0;
    for (int i = 1; i < aRoutes.Count; i++) {
        sameColor = sameColor && aRoutes[i].Color == aRoutes[0].Color;
        sameBoat = sameBoat && aRoutes[i].BoatId == aRoutes[0].BoatId;
        sameLinks = sameLinks && string.Join("\n", aRoutes[i].Links) == string.Join("\n", aRoutes[0].Links);
    }

    // The boat list is filled when the box resumes (Register), so it is registered first.
    Register();
    // The colour handler is already attached, but the routes either hold the shown colour or the
    // index is -1, so it writes nothing.
    if (sameColor) {
        mColor.Color = aRoutes[0].Color;
    }
    else {
        mColor.SelectedIndex = -1;
    }
    if (sameBoat) {
        mBoats.SelectBoat(aRoutes[0].BoatId);
    }
    else {
        mBoats.SelectedIndex = -1;
    }
    mLinksControl.Links = sameLinks ? new List<string>(aRoutes[0].Links) : new List<string>();

    // Read-only links also refuse typing and drops.
    bool canModify = Module1.GetUserDataEditor().CanModifyData();
    mColor.Enabled = canModify;
    mBoats.Enabled = canModify;
    mLinksControl.ReadOnly = !canModify;

    Module1.GetSelection().DatabaseEvents().TransactionComplete += new
        DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete );
}

/// <summary>
/// The edited links go to every route that differs; the database change that follows is this
/// page's own, so it does not rebuild the page. The same holds for the colour and the boat.
/// </summary>
void HandleLinksChanged(object aSender, EventArgs aArgs) {
    string links = string.Join("\n", mLinksControl.Links);
    foreach (RouteTag_t route in mRoutes) {
        if (string.Join("\n", route.Links) != links) {
            route.Links = new List<string>(mLinksControl.Links);
            mSuspendUpdate = true;
        }
    }
}

/// <summary>
/// A chosen colour goes to every route; "<Multiple>" (no selection) changes nothing.
/// </summary>
void HandleColorSelectedIndexChanged(object aSender, EventArgs aArgs) {
    if (mColor.SelectedIndex == -1) {
        return;
    }
    foreach (RouteTag_t route in mRoutes) {
        if (route.Color != mColor.Color) {
            route.Color = mColor.Color;
            mSuspendUpdate = true;
        }
    }
}

/// <summary>
/// A chosen boat goes to every route; no selection changes nothing.
/// </summary>
void HandleBoatSelectedIndexChanged(object aSender, EventArgs aArgs) {
    BoatTag_t boat = mBoats.SelectedBoat;
    if (boat == null) {
        return;
    }
    foreach (RouteTag_t route in mRoutes) {
        if (route.BoatId != boat.BoatId) {
            route.BoatId = boat.BoatId;
            mSuspendUpdate = true;
        }
    }
}

/// <summary>
/// Stops following the routes, then releases the designer's components.
/// </summary>
unsafe void FinalizeMembers() {
    HideProperties();
    mRoutes = null;
    if (components != null) {
        components.Dispose();
    }
}

#region  Private Methods
    
void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkEditMarineRoutePropertiesTab_t));
    
    this.components = new System.ComponentModel.Container();
    this.mBoats = new bc.BoatComboBox_t();
    this.mName = new Native.PropertiesTextBox_t();
    this.mColor = new Native.ColorComboBox_t();
    this.mLinksControl = new bc.LinksControl_t();
    this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
    var theTopLayout = new System.Windows.Forms.TableLayoutPanel();
    var theBottomLayout = new System.Windows.Forms.TableLayoutPanel();
    var theLinksLabel = new System.Windows.Forms.Label();
    var theMainLayout = new System.Windows.Forms.TableLayoutPanel();
    theTopLayout.SuspendLayout();
    theBottomLayout.SuspendLayout();
    theMainLayout.SuspendLayout();
    this.SuspendLayout();
    // 
    // theTopLayout
    // 
    resources.ApplyResources(theTopLayout, "theTopLayout");
    theTopLayout.Controls.Add(this.mBoats, 3, 0);
    theTopLayout.Controls.Add(this.mName, 0, 0);
    theTopLayout.Controls.Add(this.mColor, 1, 0);
    theTopLayout.Name = "theTopLayout";
    // 
    // mBoats
    // 
    resources.ApplyResources(this.mBoats, "mBoats");
    this.mBoats.FormattingEnabled = true;
    this.mBoats.Name = "mBoats";
    // 
    // mName
    // 
    resources.ApplyResources(this.mName, "mName");
    this.mName.Name = "mName";
    this.mToolTip.SetToolTip(this.mName, resources.GetString("mName.ToolTip"));
    // 
    // mColor
    // 
    resources.ApplyResources(this.mColor, "mColor");
    this.mColor.FormattingEnabled = true;
    this.mColor.Name = "mColor";
    this.mToolTip.SetToolTip(this.mColor, resources.GetString("mColor.ToolTip"));
    // 
    // theBottomLayout
    // 
    resources.ApplyResources(theBottomLayout, "theBottomLayout");
    theBottomLayout.Controls.Add(theLinksLabel, 0, 0);
    theBottomLayout.Controls.Add(this.mLinksControl, 1, 0);
    theBottomLayout.Name = "theBottomLayout";
    // 
    // theLinksLabel
    // 
    resources.ApplyResources(theLinksLabel, "theLinksLabel");
    theLinksLabel.MinimumSize = new System.Drawing.Size(0, 24);
    theLinksLabel.Name = "theLinksLabel";
    // 
    // mLinksControl
    // 
    resources.ApplyResources(this.mLinksControl, "mLinksControl");
    this.mLinksControl.Name = "mLinksControl";
    // 
    // theMainLayout
    // 
    resources.ApplyResources(theMainLayout, "theMainLayout");
    theMainLayout.Controls.Add(theTopLayout, 0, 0);
    theMainLayout.Controls.Add(theBottomLayout, 0, 1);
    theMainLayout.Name = "theMainLayout";
    // 
    // BulkEditMarineRoutePropertiesTab_t
    // 
    this.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.Controls.Add(theMainLayout);
    this.Cursor = System.Windows.Forms.Cursors.Arrow;
    this.MinimumSize = new System.Drawing.Size(250, 150);
    this.Name = "BulkEditMarineRoutePropertiesTab_t";
    resources.ApplyResources(this, "$this");
    theTopLayout.ResumeLayout(false);
    theTopLayout.PerformLayout();
    theBottomLayout.ResumeLayout(false);
    theBottomLayout.PerformLayout();
    theMainLayout.ResumeLayout(false);
    this.ResumeLayout(false);
}

/// <summary>
/// Hiding first keeps ShowProperties from attaching its handlers a second time.
/// </summary>
void Redisplay() {
    HideProperties();

    ShowProperties(mRoutes) ;
}

/// <summary>
/// The boat handler is attached after Resume, so whatever Resume does to the boat list does not
/// reach HandleBoatSelectedIndexChanged.
/// </summary>
void Register() {
    mLinksControl.LinksChanged += new EventHandler(this.HandleLinksChanged ) ;
    mColor.SelectedIndexChanged += new EventHandler(this.HandleColorSelectedIndexChanged ) ;

    mBoats.Resume();
    mBoats.SelectedIndexChanged += new EventHandler(this.HandleBoatSelectedIndexChanged ) ;
}

void Unregister() {
    mLinksControl.LinksChanged -= new EventHandler(this.HandleLinksChanged ) ;
    mColor.SelectedIndexChanged -= new EventHandler(this.HandleColorSelectedIndexChanged ) ;

    mBoats.Suspend();
    mBoats.SelectedIndexChanged -= new EventHandler(this.HandleBoatSelectedIndexChanged ) ;
}

/// <summary>
/// One flag covers one transaction: the first completion after a write clears it and is skipped,
/// whatever it changed.
/// </summary>
unsafe void HandleTransactionComplete(NativeStd.TableChangeSet* aTableChanges) {
    if (mSuspendUpdate) {
        mSuspendUpdate = false;
    }
    else if (Module1.HasTableChanges(aTableChanges, 1)) {
        Redisplay();
    }
}
#endregion

#region  Member Variables
System.ComponentModel.IContainer components;
IList<RouteTag_t> mRoutes;
Native.ColorComboBox_t mColor;
LinksControl_t mLinksControl;
Native.PropertiesTextBox_t mName;
ToolTip mToolTip;
BoatComboBox_t mBoats;
bool mSuspendUpdate;
#endregion
}
}
