/*
 * A form where the user types a position, then centres the map on it or makes a waypoint there.
 * The text box is bound through mDataBinding, whose Parse and Format handlers come from the shared
 * DataBindingConverter_t. The two grid radios swap those handlers between the global and the local
 * grid pair. Each binding completion sets mPositionParseSuccess, which gates both action buttons.
 * While the form is shown, every overlay tool passed to Initialize gets a marker at the position.
 * Hiding disposes the markers, and a close by the user only hides the form, so it can be shown
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{

  partial class RecenterForm_t : BaseAppForm_t
  {
    /// <summary>
    /// Each tool starts with no overlay, and UpdateMarkers creates them on demand. mDataBinding
    /// must already exist, because UpdateUiAfterRadioClick re-reads it.
    /// </summary>
    public void Initialize(IList<Native.ToolOverlayIntf_t> aControlCollection)
    {
      foreach(Native.ToolOverlayIntf_t control in aControlCollection) {
        mMarkerList.Add(new Native.MarkerPair(control, null));
      }

      SetAddWaypointButtonState();
      UpdateUiAfterRadioClick();
    }

    /// <summary>
    /// Escape goes through HideForm, so the markers are removed just as on closing.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape) {
        HideForm();
      }
    }

    public PositionTag_t Position { get { return mPositionTag; } }

    #region Windows Forms Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox mPositionText;
    private CollapsibleControl_t mCollapsableControl;
    private System.Windows.Forms.GroupBox mGridGroupBox;
    private System.Windows.Forms.RadioButton mGlobalGridRadio;
    private System.Windows.Forms.Button mEditButton;
    private System.Windows.Forms.RadioButton mLocalGridRadio;
    private System.Windows.Forms.ComboBox mGridComboBox;
    private System.Windows.Forms.Button mRecenterButton;
    private System.Windows.Forms.Button mCreateWaypointButton;
    private System.Windows.Forms.ToolTip mToolTip;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.RecenterForm_t));
      System.Windows.Forms.TableLayoutPanel theMainTableLayoutPanel;
      System.Windows.Forms.FlowLayoutPanel theFlowLayoutPanel;
      System.Windows.Forms.TableLayoutPanel gridOptionsTableLayout;
      System.Windows.Forms.FlowLayoutPanel theGlobalGridFlowLayoutPanel;
      System.Windows.Forms.FlowLayoutPanel theFlowLayoutButtonPanel;
      System.Windows.Forms.Label label1;
      this.mPositionText = new System.Windows.Forms.TextBox();
      theMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      theFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      label1 = new System.Windows.Forms.Label();
      this.mGridGroupBox = new System.Windows.Forms.GroupBox();
      gridOptionsTableLayout = new System.Windows.Forms.TableLayoutPanel();
      theGlobalGridFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.mGlobalGridRadio = new System.Windows.Forms.RadioButton();
      this.mEditButton = new System.Windows.Forms.Button();
      this.mLocalGridRadio = new System.Windows.Forms.RadioButton();
      this.mGridComboBox = new System.Windows.Forms.ComboBox();
      this.mCollapsableControl = new CollapsibleControl_t();
      theFlowLayoutButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.mCreateWaypointButton = new System.Windows.Forms.Button();
      this.mRecenterButton = new System.Windows.Forms.Button();
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      theMainTableLayoutPanel.SuspendLayout();
      theFlowLayoutPanel.SuspendLayout();
      this.mGridGroupBox.SuspendLayout();
      gridOptionsTableLayout.SuspendLayout();
      theGlobalGridFlowLayoutPanel.SuspendLayout();
      theFlowLayoutButtonPanel.SuspendLayout();
      this.SuspendLayout();
      //
      // theMainTableLayoutPanel
      //
      resources.ApplyResources(theMainTableLayoutPanel, "theMainTableLayoutPanel");
      theMainTableLayoutPanel.Controls.Add(theFlowLayoutPanel, 0, 0);
      theMainTableLayoutPanel.Controls.Add(this.mGridGroupBox, 0, 2);
      theMainTableLayoutPanel.Controls.Add(this.mCollapsableControl, 0, 1);
      theMainTableLayoutPanel.Controls.Add(theFlowLayoutButtonPanel, 0, 3);
      theMainTableLayoutPanel.Name = "theMainTableLayoutPanel";
      //
      // theFlowLayoutPanel
      //
      resources.ApplyResources(theFlowLayoutPanel, "theFlowLayoutPanel");
      theFlowLayoutPanel.Controls.Add(label1);
      theFlowLayoutPanel.Controls.Add(this.mPositionText);
      theFlowLayoutPanel.Name = "theFlowLayoutPanel";
      //
      // label1
      //
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      //
      // mPositionText
      //
      resources.ApplyResources(this.mPositionText, "mPositionText");
      this.mPositionText.CausesValidation = false;
      this.mPositionText.Name = "mPositionText";
      //
      // mGridGroupBox
      //
      resources.ApplyResources(this.mGridGroupBox, "mGridGroupBox");
      theMainTableLayoutPanel.SetColumnSpan(this.mGridGroupBox, 2);
      this.mGridGroupBox.Controls.Add(gridOptionsTableLayout);
      this.mGridGroupBox.Name = "mGridGroupBox";
      this.mGridGroupBox.TabStop = false;
      //
      // gridOptionsTableLayout
      //
      resources.ApplyResources(gridOptionsTableLayout, "gridOptionsTableLayout");
      gridOptionsTableLayout.Controls.Add(theGlobalGridFlowLayoutPanel, 0, 0);
      gridOptionsTableLayout.Controls.Add(this.mLocalGridRadio, 0, 1);
      gridOptionsTableLayout.Controls.Add(this.mGridComboBox, 1, 1);
      gridOptionsTableLayout.Name = "gridOptionsTableLayout";
      //
      // theGlobalGridFlowLayoutPanel
      //
      resources.ApplyResources(theGlobalGridFlowLayoutPanel, "theGlobalGridFlowLayoutPanel");
      gridOptionsTableLayout.SetColumnSpan(theGlobalGridFlowLayoutPanel, 2);
      theGlobalGridFlowLayoutPanel.Controls.Add(this.mGlobalGridRadio);
      theGlobalGridFlowLayoutPanel.Controls.Add(this.mEditButton);
      theGlobalGridFlowLayoutPanel.Name = "theGlobalGridFlowLayoutPanel";
      //
      // mGlobalGridRadio
      //
      resources.ApplyResources(this.mGlobalGridRadio, "mGlobalGridRadio");
      this.mGlobalGridRadio.Checked = true;
      this.mGlobalGridRadio.Name = "mGlobalGridRadio";
      this.mGlobalGridRadio.TabStop = true;
      this.mGlobalGridRadio.UseVisualStyleBackColor = true;
      this.mGlobalGridRadio.Click += new System.EventHandler(this.HandleUseGlobalGridSettings);
      //
      // mEditButton
      //
      resources.ApplyResources(this.mEditButton, "mEditButton");
      this.mEditButton.Name = "mEditButton";
      this.mEditButton.UseVisualStyleBackColor = true;
      this.mEditButton.Click += new System.EventHandler(this.HandleEditButtonClick);
      //
      // mLocalGridRadio
      //
      resources.ApplyResources(this.mLocalGridRadio, "mLocalGridRadio");
      this.mLocalGridRadio.Name = "mLocalGridRadio";
      this.mLocalGridRadio.TabStop = true;
      this.mLocalGridRadio.UseVisualStyleBackColor = true;
      this.mLocalGridRadio.Click += new System.EventHandler(this.HandleUseLocalGridSettings);
      //
      // mGridComboBox
      //
      resources.ApplyResources(this.mGridComboBox, "mGridComboBox");
      this.mGridComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mGridComboBox.FormattingEnabled = true;
      this.mGridComboBox.Name = "mGridComboBox";
      //
      // mCollapsableControl
      //
      resources.ApplyResources(this.mCollapsableControl, "mCollapsableControl");
      theMainTableLayoutPanel.SetColumnSpan(this.mCollapsableControl, 2);
      this.mCollapsableControl.Name = "mCollapsableControl";
      this.mCollapsableControl.UseVisualStyleBackColor = true;
      this.mCollapsableControl.CheckedChanged += new System.EventHandler(this.HandleGridOptionsClicked);
      //
      // theFlowLayoutButtonPanel
      //
      resources.ApplyResources(theFlowLayoutButtonPanel, "theFlowLayoutButtonPanel");
      theMainTableLayoutPanel.SetColumnSpan(theFlowLayoutButtonPanel, 2);
      theFlowLayoutButtonPanel.Controls.Add(this.mCreateWaypointButton);
      theFlowLayoutButtonPanel.Controls.Add(this.mRecenterButton);
      theFlowLayoutButtonPanel.Name = "theFlowLayoutButtonPanel";
      //
      // mCreateWaypointButton
      //
      resources.ApplyResources(this.mCreateWaypointButton, "mCreateWaypointButton");
      this.mCreateWaypointButton.Name = "mCreateWaypointButton";
      this.mToolTip.SetToolTip(this.mCreateWaypointButton, resources.GetString("mCreateWaypointButton.ToolTip"));
      this.mCreateWaypointButton.Click += new System.EventHandler(this.HandleCreateWaypointClick);
      //
      // mRecenterButton
      //
      resources.ApplyResources(this.mRecenterButton, "mRecenterButton");
      this.mRecenterButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mRecenterButton.Name = "mRecenterButton";
      this.mToolTip.SetToolTip(this.mRecenterButton, resources.GetString("mRecenterButton.ToolTip"));
      this.mRecenterButton.Click += new System.EventHandler(this.HandleRecenterClick);
      //
      // this.AcceptButton
      //
      this.AcceptButton = this.mRecenterButton;
      //
      // $this
      //
      resources.ApplyResources(this, "$this");
      this.CausesValidation = false;
      this.Controls.Add(theMainTableLayoutPanel);
      this.Name = "RecenterForm_t";
      this.VisibleChanged += new System.EventHandler(this.HandleVisibleChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
      theMainTableLayoutPanel.ResumeLayout(false);
      theMainTableLayoutPanel.PerformLayout();
      theFlowLayoutPanel.ResumeLayout(false);
      theFlowLayoutPanel.PerformLayout();
      this.mGridGroupBox.ResumeLayout(false);
      this.mGridGroupBox.PerformLayout();
      gridOptionsTableLayout.ResumeLayout(false);
      gridOptionsTableLayout.PerformLayout();
      theGlobalGridFlowLayoutPanel.ResumeLayout(false);
      theGlobalGridFlowLayoutPanel.PerformLayout();
      theFlowLayoutButtonPanel.ResumeLayout(false);
      theFlowLayoutButtonPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    /// <summary>
    /// Null until set. Showing the form and both action buttons check it first.
    /// </summary>
    private PositionTag_t mPositionTag;
    /// <summary>
    /// First is the overlay tool; Second is its overlay, or null when none exists yet.
    /// </summary>
    private List<Native.MarkerPair> mMarkerList;
    /// <summary>
    /// Passed to each new overlay. Dispose frees it last.
    /// </summary>
    private readonly Native.DibSectionHandle mScreenCenter;
    /// <summary>
    /// Maps the grid combo box text to the grid id given to the converter.
    /// </summary>
    private Dictionary<string, int> mGridTypes;
    /// <summary>
    /// Mirrors the local radio. The click handlers use it to swap binding handlers only when the
    /// choice really changes.
    /// </summary>
    private bool mUseLocalGrid;

    void SetAddWaypointButtonState()
    {
      mCreateWaypointButton.Enabled = Module1.GetUserDataEditor().CanCreateData();
    }

    /// <summary>
    /// Clears the converter's error state for the text box, then disposes every overlay and nulls
    /// its slot, so the next show creates fresh markers.
    /// </summary>
    void HideForm()
    {
      Native.Singleton_t<DataBindingConverter_t>.Instance.ResetErrorValue(mPositionText);

      foreach(Native.MarkerPair pair in mMarkerList) {
        if (pair.Second as IDisposable != null) {
          (pair.Second as IDisposable).Dispose();
        }
        pair.Second = null;
      }
      this.Hide();
      // Hiding a child form does not give focus back, so the owner is activated explicitly. When
      // the program exits, the owner may already be gone.
      if (Owner != null) {
        Owner.Activate();
      }
    }

    /// <summary>
    /// Existing overlays are moved to the position; empty slots get a new overlay built with the
    /// screen centre bitmap.
    /// </summary>
    unsafe void UpdateMarkers(geo.Position_t* aPosition)
    {
      foreach(Native.MarkerPair pair in mMarkerList) {
        if (pair.Second != null) {
          pair.Second.Position(aPosition);
        }
        else {
          pair.Second = pair.First.CreateWorldOverlay(aPosition, Native.DibSectionHandle.op_PointerDereference(mScreenCenter));
        }
      }
    }

    /// <summary>
    /// Callers call this only when the local pair is attached, so each pair is subscribed once. The
    /// radios sit in different containers, which Windows Forms does not group, so the other one is
    /// unchecked by hand.
    /// </summary>
    void UseGlobalGridPositionBinding()
    {
      mDataBinding.Parse -= Native.Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
      mDataBinding.Format -= Native.Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
      mDataBinding.Parse += Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
      mDataBinding.Format += Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
      mLocalGridRadio.Checked = false;
    }

    void UseLocalGridPositionBinding()
    {
      mDataBinding.Parse -= Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
      mDataBinding.Format -= Native.Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
      mDataBinding.Parse += Native.Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
      mDataBinding.Format += Native.Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
      mGlobalGridRadio.Checked = false;
    }

    /// <summary>
    /// Local grid is derived from the global radio: the combo box is enabled only for local, Edit
    /// only for global. The choice is saved, and ReadValue reformats the text with the handlers now
    /// attached.
    /// </summary>
    void UpdateUiAfterRadioClick()
    {
      mUseLocalGrid = !mGlobalGridRadio.Checked;
      mGridComboBox.Enabled = mUseLocalGrid;
      mEditButton.Enabled = !mUseLocalGrid;
      Module1.GetUserSettings().ApplicationOptions.UseLocalGrid = mUseLocalGrid;
      mDataBinding.ReadValue();
    }

    void HandleDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
    {
      SetAddWaypointButtonState();
    }

    /// <summary>
    /// BindingComplete is unhooked here and hooked again on show. A user close is cancelled so the
    /// form can be reused; other close reasons let it close.
    /// </summary>
    void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      HideForm();
      mDataBinding.BindingComplete -= new System.Windows.Forms.BindingCompleteEventHandler(this.HandleBindingComplete);

      if (e.CloseReason == CloseReason.UserClosing) {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Showing the form hooks the binding's completion (HandleFormClosing unhooks it) and puts
    /// the markers at the position shown.
    /// </summary>
    unsafe void HandleVisibleChanged(object sender, System.EventArgs e)
    {
      // Removing before adding keeps exactly one subscription, however often the form is shown.
      if (Visible) {
        mDataBinding.BindingComplete -= new System.Windows.Forms.BindingCompleteEventHandler(this.HandleBindingComplete);
        mDataBinding.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.HandleBindingComplete);
        SetAddWaypointButtonState();
        // The tag's indexer fills the local lPosition for the markers.
        if (mPositionTag != null && mPositionTag.IsValid) {
          geo.Position_t lPosition;
          UpdateMarkers(mPositionTag[&lPosition]);
        }
      }
    }

    /// <summary>
    /// A waypoint is made at the position typed, once it parsed.
    /// </summary>
    unsafe void HandleCreateWaypointClick(object sender, System.EventArgs e)
    {
      // Nothing happens unless the last binding completed without an exception and the tag holds a
      // valid position.
      if (mPositionParseSuccess && mPositionTag != null && mPositionTag.IsValid) {
        geo.Position_t lPosition;
        Module1.CreateWaypointAt(mPositionTag[&lPosition]);
      }
    }

    /// <summary>
    /// The map is centred on the position typed, once it parsed.
    /// </summary>
    unsafe void HandleRecenterClick(object sender, System.EventArgs e)
    {
      if (mPositionParseSuccess && mPositionTag != null && mPositionTag.IsValid) {
        geo.Position_t lPosition;
        Module1.CenterMapAt(mPositionTag[&lPosition]);
      }
    }

    void HandleBindingComplete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
    {
      // A failed parse, or a completion while hidden, counts as failure. For example, unparsable
      // text gives Exception, and then both buttons do nothing.
      if (e.BindingCompleteState == BindingCompleteState.Exception || Visible == false) {
        mPositionParseSuccess = false;
      }
      else {
        mPositionParseSuccess = true;
      }
    }

    void HandleGridSelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The selected text picks the grid id. ReadValue redisplays the position in that grid, and
      // the id is saved.
      Native.Singleton_t<DataBindingConverter_t>.Instance.Grid = (geo.Grids_t)mGridTypes[mGridComboBox.SelectedItem.ToString()];
      mDataBinding.ReadValue();
      Module1.GetUserSettings().ApplicationOptions.LocalGridId = (int)Native.Singleton_t<DataBindingConverter_t>.Instance.Grid;
    }

    void HandleUseLocalGridSettings(object sender, System.EventArgs e)
    {
      // Clicking an already checked radio skips the swap and only refreshes the UI.
      if (mUseLocalGrid == false) {
        UseLocalGridPositionBinding();
      }

      UpdateUiAfterRadioClick();
    }

    void HandleUseGlobalGridSettings(object sender, System.EventArgs e)
    {
      if (mUseLocalGrid == true) {
        UseGlobalGridPositionBinding();
      }

      UpdateUiAfterRadioClick();
    }

    void HandleEditButtonClick(object sender, System.EventArgs e)
    {
      UserSettings_t.Instance.ShowDialog();
    }

    void HandleGridOptionsClicked(object sender, System.EventArgs e)
    {
      // The collapsible's check state shows or hides the grid options and is remembered in
      // settings.
      mGridGroupBox.Visible = mCollapsableControl.Checked;
      Module1.GetUserSettings().ApplicationOptions.ShowLocalGridOptions = mCollapsableControl.Checked;
    }

    private System.Windows.Forms.Binding mDataBinding;
    private bool mPositionParseSuccess;

    #region IDisposable Members
    /// <summary>
    /// The nested finally blocks make sure mScreenCenter is disposed even if disposing components
    /// or the base throws.
    /// </summary>
    protected unsafe override void Dispose(bool disposing)
    {
      if (disposing == true) {
        try {
          if (components != null) {
            components.Dispose();
          }
        }
        finally {
          try {
            base.Dispose(true);
          }
          finally {
            mScreenCenter.Dispose();
          }
        }
      }
      else {
        base.Dispose(false);
      }
    }
    #endregion
  }
}
