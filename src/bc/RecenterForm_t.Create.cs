using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// The making of the recenter window: the position box bound to the position entered (in the
  /// global or the local grid of the application options), the local grids to choose from, and
  /// the markers that show the position on the views given to Initialize.
  /// </summary>
  partial class RecenterForm_t
  {
    public unsafe RecenterForm_t(Form aOwner)
      : base(aOwner)
    {
      mMarkerList = new List<Native.MarkerPair>();
      // The marker image of the position: the engine's screen-centre symbol, none here.
      mScreenCenter = new Native.DibSectionHandle((gdi.DibSection_t*)null);
      mPositionTag = new PositionTag_t();
      mPositionParseSuccess = false;

      InitializeComponent();

      mGridTypes = Module1.GetGridTypes();
      foreach (string lGridName in mGridTypes.Keys) {
        mGridComboBox.Items.Add(lGridName);
      }
      int lLocalGrid = Module1.GetUserSettings().ApplicationOptions.LocalGridId;
      foreach (KeyValuePair<string, int> lGrid in mGridTypes) {
        if (lGrid.Value == lLocalGrid) {
          mGridComboBox.SelectedItem = lGrid.Key;
        }
      }
      mGridComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleGridSelectedIndexChanged);

      // The box causes no validation (InitializeComponent), so the position is read as it is
      // typed. Mono's Binding constructor drops its formattingEnabled argument: without it no
      // binding completes (HandleBindingComplete) and a text that does not parse throws.
      mDataBinding = new Binding("Text", this, "EnteredPosition", true, DataSourceUpdateMode.OnPropertyChanged);
      mDataBinding.FormattingEnabled = true;
      mUseLocalGrid = Module1.GetUserSettings().ApplicationOptions.UseLocalGrid;
      mGlobalGridRadio.Checked = !mUseLocalGrid;
      mLocalGridRadio.Checked = mUseLocalGrid;
      if (mUseLocalGrid) {
        UseLocalGridPositionBinding();
      }
      else {
        UseGlobalGridPositionBinding();
      }
      mPositionText.DataBindings.Add(mDataBinding);

      mCollapsableControl.Checked = Module1.GetUserSettings().ApplicationOptions.ShowLocalGridOptions;
      mGridGroupBox.Visible = mCollapsableControl.Checked;

      // The window lives as long as the main window, which reuses it.
      Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
    }

    /// <summary>
    /// The position of the box (the binding's data member): a parsed position moves the markers
    /// to it.
    /// </summary>
    public unsafe PositionTag_t EnteredPosition
    {
      get { return mPositionTag; }
      set
      {
        mPositionTag = value ?? new PositionTag_t();
        if (Visible && mPositionTag.IsValid) {
          geo.Position_t lPosition;
          UpdateMarkers(mPositionTag[&lPosition]);
        }
      }
    }
  }
}
