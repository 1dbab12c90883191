/*
 * Shows and edits the common properties of several selected waypoints at once and writes each
 * change back to every waypoint whose value differs. ShowProperties fills each box with the value
 * shared by all waypoints, or with the multi-value text when they differ, and only then subscribes
 * to the boxes and to application events; HideProperties undoes every one of those subscriptions
 * and must be paired with it. Numeric boxes are committed after a 700 ms pause in typing or when
 * focus leaves, text boxes when focus leaves, and all boxes just before the selection changes. A
 * write sets mSuspendUpdate so the next database transaction is skipped, while other transactions
 * and unit or geo-setting changes rebuild the page through Redisplay.
 */
namespace bc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class BulkEditWaypointPropertiesTab_t : UserControl, Native.PropertiesControlIntf_t
    {
        /// <summary>
        /// The constructor builds the controls but subscribes to no events; the page stays inert
        /// until ShowProperties is called.
        /// </summary>
        public unsafe BulkEditWaypointPropertiesTab_t()
        {

            // Localized marker shown in any box whose waypoints disagree; every later comparison
            // against it uses this exact string, so the marker and the checks always match.
            this.mMultiValueStr = Module1.GetResManager2().GetString("<Multiple>");
            // One timer is shared by all the boxes, so only one typing countdown can be pending at
            // a time.
            this.mTimer = new System.Windows.Forms.Timer();

            // Set only after every step succeeds; the finally block reads it to tell success from
            // an exception.
            Boolean flag = false;
            try
            {
                this.InitializeComponent();
                // The symbol combo draws its items from the image list supplied by Module1 for
                // waypoint symbols.
                Database.WaypointImages_t* waypointImages = Module1.GetWaypointImages(Module1.GetImageBroadcaster());
                this.mSymbol.Initialize((gdi.DynamicImageList_t*)waypointImages, Module1.GetImages(waypointImages));
                // The symbol tooltip is a format string filled with the localized lowercase word
                // for map.
                this.mToolTip.SetToolTip(this.mSymbol, String.Format(Module1.GetResManager2().GetString("Waypoint symbol tooltip"), Module1.GetResManager().GetString("map (lowercase)")));
                // BeginUpdate/EndUpdate batch the five additions into one repaint.
                this.mDisplayMode.BeginUpdate();
                // The items are DisplayModeTag_t objects; ShowProperties selects one by assigning
                // a waypoint's DisplayMode as SelectedItem, and the change handler compares the
                // selection to waypoints by reference.
                this.mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionAndName));
                this.mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionAndSymbol));
                this.mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kPositionOnly));
                this.mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kSymbolAndName));
                this.mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(Database.DisplayMode_t.kSymbolOnly));
                this.mDisplayMode.EndUpdate();
                // Milliseconds without a keystroke before a numeric box is committed; each key
                // press restarts the countdown.
                this.mTimer.Interval = 700;
                flag = true;
            }
            finally
            {
                // Construction failed partway: release whatever controls were already created; the
                // exception still propagates to the caller.
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Removes exactly the handlers ShowProperties added; removing a new delegate works because
        /// delegates compare by target and method. Skipping this before another ShowProperties
        /// would subscribe every handler twice.
        /// </summary>
        public virtual unsafe void HideProperties()
        {
            this.Unregister();
            // Detaching from the application-wide singletons matters most, since they would
            // otherwise keep this page alive and calling it after disposal.
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetGeoSettingsEvents().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);
            Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete);
            Module1.GetSelection().Events().BeforeSelectionChanged -= new SelectionEventHandler_t(this.HandleBeforeSelectionChanged);
        }

        /// <summary>
        /// Builds the layout: each field is a TableLayoutPanel with its label in column 0 and its
        /// box in column 1 (the display row adds the mode combo in column 2), and all rows stack in
        /// one FlowLayoutPanel. Texts, sizes and positions come from the resource file through
        /// ApplyResources, and layout is suspended until every control is placed so it is computed
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            System.Windows.Forms.FlowLayoutPanel theOuterLayout;
            System.Windows.Forms.TableLayoutPanel theNamePanel;
            System.Windows.Forms.TableLayoutPanel theDisplayPanel;
            System.Windows.Forms.Label theDisplayModeLabel;
            System.Windows.Forms.TableLayoutPanel thePositionPanel;
            System.Windows.Forms.TableLayoutPanel theElevationPanel;
            System.Windows.Forms.TableLayoutPanel theDepthPanel;
            System.Windows.Forms.Label theDepthLabel;
            System.Windows.Forms.TableLayoutPanel theProximityPanel;
            System.Windows.Forms.TableLayoutPanel theTemperaturePanel;
            System.Windows.Forms.TableLayoutPanel theStreetPanel;
            System.Windows.Forms.Label theStreetLable;
            System.Windows.Forms.TableLayoutPanel theCityPanel;
            System.Windows.Forms.Label theCityLabel;
            System.Windows.Forms.TableLayoutPanel theStatePanel;
            System.Windows.Forms.Label theStateLabel;
            System.Windows.Forms.TableLayoutPanel thePostalCodePanel;
            System.Windows.Forms.Label thePostalCodeLabel;
            System.Windows.Forms.TableLayoutPanel theCountryPanel;
            System.Windows.Forms.Label theCountryLabel;
            System.Windows.Forms.TableLayoutPanel thePhoneNumberPanel;
            System.Windows.Forms.Label thePhoneNumberLabel;
            theStreetLable = null;
            theCityLabel = null;
            theStateLabel = null;
            thePostalCodeLabel = null;
            theOuterLayout = null;
            theNamePanel = null;
            theDisplayPanel = null;
            theDisplayModeLabel = null;
            thePositionPanel = null;
            theElevationPanel = null;
            theDepthPanel = null;
            theDepthLabel = null;
            theProximityPanel = null;
            theTemperaturePanel = null;
            theStreetPanel = null;
            theCityPanel = null;
            theStatePanel = null;
            thePostalCodePanel = null;
            theCountryPanel = null;
            theCountryLabel = null;
            thePhoneNumberPanel = null;
            thePhoneNumberLabel = null;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkEditWaypointPropertiesTab_t));
            this.mNameText = new Native.PropertiesTextBox_t();
            this.mDisplayMode = new System.Windows.Forms.ComboBox();
            this.mSymbol = new WaypointSymbolCombo_t();
            this.mPosition = new Native.PropertiesTextBox_t();
            this.mElevation = new Native.PropertiesTextBox_t();
            this.mDepth = new Native.PropertiesTextBox_t();
            this.mProximity = new Native.PropertiesTextBox_t();
            this.mTemperature = new Native.PropertiesTextBox_t();
            this.mStreet = new Native.PropertiesTextBox_t();
            this.mCity = new Native.PropertiesTextBox_t();
            this.mState = new Native.PropertiesTextBox_t();
            this.mPostalCode = new Native.PropertiesTextBox_t();
            this.mCountry = new Native.PropertiesTextBox_t();
            this.mPhoneNumber = new Native.PropertiesTextBox_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theStreetLable = new System.Windows.Forms.Label();
            theCityLabel = new System.Windows.Forms.Label();
            theStateLabel = new System.Windows.Forms.Label();
            thePostalCodeLabel = new System.Windows.Forms.Label();
            theOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            var theNameLabel = new Label();
            theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            theDisplayModeLabel = new System.Windows.Forms.Label();
            thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label thePositionLabel;
            thePositionLabel = new System.Windows.Forms.Label();
            theElevationPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theElevationLabel;
            theElevationLabel = new System.Windows.Forms.Label();
            theDepthPanel = new System.Windows.Forms.TableLayoutPanel();
            theDepthLabel = new System.Windows.Forms.Label();
            theProximityPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theProximityLabel;
            theProximityLabel = new System.Windows.Forms.Label();
            theTemperaturePanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theTemperatureLabel;
            theTemperatureLabel = new System.Windows.Forms.Label();
            theStreetPanel = new System.Windows.Forms.TableLayoutPanel();
            theCityPanel = new System.Windows.Forms.TableLayoutPanel();
            theStatePanel = new System.Windows.Forms.TableLayoutPanel();
            thePostalCodePanel = new System.Windows.Forms.TableLayoutPanel();
            theCountryPanel = new System.Windows.Forms.TableLayoutPanel();
            theCountryLabel = new System.Windows.Forms.Label();
            thePhoneNumberPanel = new System.Windows.Forms.TableLayoutPanel();
            thePhoneNumberLabel = new System.Windows.Forms.Label();
            theOuterLayout.SuspendLayout();
            theNamePanel.SuspendLayout();
            theDisplayPanel.SuspendLayout();
            thePositionPanel.SuspendLayout();
            theElevationPanel.SuspendLayout();
            theDepthPanel.SuspendLayout();
            theProximityPanel.SuspendLayout();
            theTemperaturePanel.SuspendLayout();
            theStreetPanel.SuspendLayout();
            theCityPanel.SuspendLayout();
            theStatePanel.SuspendLayout();
            thePostalCodePanel.SuspendLayout();
            theCountryPanel.SuspendLayout();
            thePhoneNumberPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // thePositionLabel
            // 
            resources.ApplyResources(thePositionLabel, "thePositionLabel");
            thePositionLabel.Name = "thePositionLabel";
            // 
            // theElevationLabel
            // 
            resources.ApplyResources(theElevationLabel, "theElevationLabel");
            theElevationLabel.Name = "theElevationLabel";
            // 
            // theProximityLabel
            // 
            resources.ApplyResources(theProximityLabel, "theProximityLabel");
            theProximityLabel.Name = "theProximityLabel";
            // 
            // theTemperatureLabel
            // 
            resources.ApplyResources(theTemperatureLabel, "theTemperatureLabel");
            theTemperatureLabel.Name = "theTemperatureLabel";
            // 
            // theStreetLable
            // 
            resources.ApplyResources(theStreetLable, "theStreetLable");
            theStreetLable.Name = "theStreetLable";
            // 
            // theCityLabel
            // 
            resources.ApplyResources(theCityLabel, "theCityLabel");
            theCityLabel.Name = "theCityLabel";
            // 
            // theStateLabel
            // 
            resources.ApplyResources(theStateLabel, "theStateLabel");
            theStateLabel.Name = "theStateLabel";
            // 
            // thePostalCodeLabel
            // 
            resources.ApplyResources(thePostalCodeLabel, "thePostalCodeLabel");
            thePostalCodeLabel.Name = "thePostalCodeLabel";
            // 
            // thePhoneNumberLabel
            // 
            resources.ApplyResources(thePhoneNumberLabel, "thePhoneNumberLabel");
            thePhoneNumberLabel.Name = "thePhoneNumberLabel";
            // 
            // theOuterLayout
            // 
            theOuterLayout.Controls.Add(theNamePanel);
            theOuterLayout.Controls.Add(theDisplayPanel);
            theOuterLayout.Controls.Add(thePositionPanel);
            theOuterLayout.Controls.Add(theElevationPanel);
            theOuterLayout.Controls.Add(theDepthPanel);
            theOuterLayout.Controls.Add(theProximityPanel);
            theOuterLayout.Controls.Add(theTemperaturePanel);
            theOuterLayout.Controls.Add(theStreetPanel);
            theOuterLayout.Controls.Add(theCityPanel);
            theOuterLayout.Controls.Add(theStatePanel);
            theOuterLayout.Controls.Add(thePostalCodePanel);
            theOuterLayout.Controls.Add(theCountryPanel);
            theOuterLayout.Controls.Add(thePhoneNumberPanel);
            resources.ApplyResources(theOuterLayout, "theOuterLayout");
            theOuterLayout.Name = "theOuterLayout";
            // 
            // theNamePanel
            // 
            resources.ApplyResources(theNamePanel, "theNamePanel");
            theNamePanel.Controls.Add(this.mNameText, 1, 0);
            theNamePanel.Controls.Add(theNameLabel, 0, 0);
            theNamePanel.Name = "theNamePanel";
            // 
            // mNameText
            // 
            resources.ApplyResources(this.mNameText, "mNameText");
            this.mNameText.Name = "mNameText";
            // 
            // theNameLabel
            // 
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            // 
            // theDisplayPanel
            // 
            resources.ApplyResources(theDisplayPanel, "theDisplayPanel");
            theDisplayPanel.Controls.Add(this.mDisplayMode, 2, 0);
            theDisplayPanel.Controls.Add(this.mSymbol, 1, 0);
            theDisplayPanel.Controls.Add(theDisplayModeLabel, 0, 0);
            theDisplayPanel.Name = "theDisplayPanel";
            // 
            // mDisplayMode
            // 
            resources.ApplyResources(this.mDisplayMode, "mDisplayMode");
            this.mDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDisplayMode.FormattingEnabled = true;
            this.mDisplayMode.Name = "mDisplayMode";
            this.mToolTip.SetToolTip(this.mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
            // 
            // mSymbol
            // 
            this.mSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.MinimumSize = new System.Drawing.Size(50, 0);
            this.mSymbol.Name = "mSymbol";
            // 
            // theDisplayModeLabel
            // 
            resources.ApplyResources(theDisplayModeLabel, "theDisplayModeLabel");
            theDisplayModeLabel.Name = "theDisplayModeLabel";
            // 
            // thePositionPanel
            // 
            resources.ApplyResources(thePositionPanel, "thePositionPanel");
            thePositionPanel.Controls.Add(this.mPosition, 1, 0);
            thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
            thePositionPanel.Name = "thePositionPanel";
            // 
            // mPosition
            // 
            resources.ApplyResources(this.mPosition, "mPosition");
            this.mPosition.Name = "mPosition";
            // 
            // theElevationPanel
            // 
            resources.ApplyResources(theElevationPanel, "theElevationPanel");
            theElevationPanel.Controls.Add(this.mElevation, 1, 0);
            theElevationPanel.Controls.Add(theElevationLabel, 0, 0);
            theElevationPanel.Name = "theElevationPanel";
            // 
            // mElevation
            // 
            resources.ApplyResources(this.mElevation, "mElevation");
            this.mElevation.Name = "mElevation";
            // 
            // theDepthPanel
            // 
            resources.ApplyResources(theDepthPanel, "theDepthPanel");
            theDepthPanel.Controls.Add(this.mDepth, 1, 0);
            theDepthPanel.Controls.Add(theDepthLabel, 0, 0);
            theDepthPanel.Name = "theDepthPanel";
            // 
            // mDepth
            // 
            resources.ApplyResources(this.mDepth, "mDepth");
            this.mDepth.Name = "mDepth";
            // 
            // theDepthLabel
            // 
            resources.ApplyResources(theDepthLabel, "theDepthLabel");
            theDepthLabel.Name = "theDepthLabel";
            // 
            // theProximityPanel
            // 
            resources.ApplyResources(theProximityPanel, "theProximityPanel");
            theProximityPanel.Controls.Add(this.mProximity, 1, 0);
            theProximityPanel.Controls.Add(theProximityLabel, 0, 0);
            theProximityPanel.Name = "theProximityPanel";
            // 
            // mProximity
            // 
            resources.ApplyResources(this.mProximity, "mProximity");
            this.mProximity.Name = "mProximity";
            // 
            // theTemperaturePanel
            // 
            resources.ApplyResources(theTemperaturePanel, "theTemperaturePanel");
            theTemperaturePanel.Controls.Add(this.mTemperature, 1, 0);
            theTemperaturePanel.Controls.Add(theTemperatureLabel, 0, 0);
            theTemperaturePanel.Name = "theTemperaturePanel";
            // 
            // mTemperature
            // 
            resources.ApplyResources(this.mTemperature, "mTemperature");
            this.mTemperature.Name = "mTemperature";
            // 
            // theStreetPanel
            // 
            resources.ApplyResources(theStreetPanel, "theStreetPanel");
            theStreetPanel.Controls.Add(this.mStreet, 1, 0);
            theStreetPanel.Controls.Add(theStreetLable, 0, 0);
            theStreetPanel.Name = "theStreetPanel";
            // 
            // mStreet
            // 
            resources.ApplyResources(this.mStreet, "mStreet");
            this.mStreet.Name = "mStreet";
            // 
            // theCityPanel
            // 
            resources.ApplyResources(theCityPanel, "theCityPanel");
            theCityPanel.Controls.Add(this.mCity, 1, 0);
            theCityPanel.Controls.Add(theCityLabel, 0, 0);
            theCityPanel.Name = "theCityPanel";
            // 
            // mCity
            // 
            resources.ApplyResources(this.mCity, "mCity");
            this.mCity.Name = "mCity";
            // 
            // theStatePanel
            // 
            resources.ApplyResources(theStatePanel, "theStatePanel");
            theStatePanel.Controls.Add(this.mState, 1, 0);
            theStatePanel.Controls.Add(theStateLabel, 0, 0);
            theStatePanel.Name = "theStatePanel";
            // 
            // mState
            // 
            resources.ApplyResources(this.mState, "mState");
            this.mState.Name = "mState";
            // 
            // thePostalCodePanel
            // 
            resources.ApplyResources(thePostalCodePanel, "thePostalCodePanel");
            thePostalCodePanel.Controls.Add(this.mPostalCode, 1, 0);
            thePostalCodePanel.Controls.Add(thePostalCodeLabel, 0, 0);
            thePostalCodePanel.Name = "thePostalCodePanel";
            // 
            // mPostalCode
            // 
            resources.ApplyResources(this.mPostalCode, "mPostalCode");
            this.mPostalCode.Name = "mPostalCode";
            // 
            // theCountryPanel
            // 
            resources.ApplyResources(theCountryPanel, "theCountryPanel");
            theCountryPanel.Controls.Add(this.mCountry, 1, 0);
            theCountryPanel.Controls.Add(theCountryLabel, 0, 0);
            theCountryPanel.Name = "theCountryPanel";
            // 
            // mCountry
            // 
            resources.ApplyResources(this.mCountry, "mCountry");
            this.mCountry.Name = "mCountry";
            // 
            // theCountryLabel
            // 
            resources.ApplyResources(theCountryLabel, "theCountryLabel");
            theCountryLabel.Name = "theCountryLabel";
            // 
            // thePhoneNumberPanel
            // 
            resources.ApplyResources(thePhoneNumberPanel, "thePhoneNumberPanel");
            thePhoneNumberPanel.Controls.Add(this.mPhoneNumber, 1, 0);
            thePhoneNumberPanel.Controls.Add(thePhoneNumberLabel, 0, 0);
            thePhoneNumberPanel.Name = "thePhoneNumberPanel";
            // 
            // mPhoneNumber
            // 
            resources.ApplyResources(this.mPhoneNumber, "mPhoneNumber");
            this.mPhoneNumber.Name = "mPhoneNumber";
            // 
            // BulkEditWaypointPropertiesTab_t
            // 
            this.Controls.Add(theOuterLayout);
            this.Name = "BulkEditWaypointPropertiesTab_t";
            resources.ApplyResources(this, "$this");
            theOuterLayout.ResumeLayout(false);
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theDisplayPanel.ResumeLayout(false);
            theDisplayPanel.PerformLayout();
            thePositionPanel.ResumeLayout(false);
            thePositionPanel.PerformLayout();
            theElevationPanel.ResumeLayout(false);
            theElevationPanel.PerformLayout();
            theDepthPanel.ResumeLayout(false);
            theDepthPanel.PerformLayout();
            theProximityPanel.ResumeLayout(false);
            theProximityPanel.PerformLayout();
            theTemperaturePanel.ResumeLayout(false);
            theTemperaturePanel.PerformLayout();
            theStreetPanel.ResumeLayout(false);
            theStreetPanel.PerformLayout();
            theCityPanel.ResumeLayout(false);
            theCityPanel.PerformLayout();
            theStatePanel.ResumeLayout(false);
            theStatePanel.PerformLayout();
            thePostalCodePanel.ResumeLayout(false);
            thePostalCodePanel.PerformLayout();
            theCountryPanel.ResumeLayout(false);
            theCountryPanel.PerformLayout();
            thePhoneNumberPanel.ResumeLayout(false);
            thePhoneNumberPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows what the waypoints have in common: a field whose waypoints hold one value shows
        /// it, a field whose values differ shows "<Multiple>" (left empty, it keeps each
        /// waypoint's own value). The name box tells how many waypoints are edited; the names and
        /// positions stay each waypoint's own.
        /// </summary>
        public unsafe void ShowProperties(IList<WaypointTag_t> aWaypoints)
        {
            // Kept for the handlers and for Redisplay, which shows this same list again.
            this.mWaypoints = aWaypoints;
            this.SuspendLayout();

            // When the user data may not be modified, every editable box becomes read-only and the
            // combos are disabled; the validators then return early without writing.
            bool readOnly = !Module1.GetUserDataEditor().CanModifyData();
            this.mNameText.ReadOnly = true;
            // The name box never edits names; for three waypoints it shows the localized format
            // filled with 3.
            this.mNameText.Text = String.Format(Module1.GetResManager2().GetString("{0} Waypoints"), aWaypoints.Count);
            this.mPosition.ReadOnly = true;
            // Positions are never bulk-edited, so this box always shows the multi-value text and
            // stays read-only.
            this.mPosition.Text = this.mMultiValueStr;

            this.mSymbol.Enabled = !readOnly;
            // Both combos are set before Register runs, so these programmatic selections do not
            // reach HandleSymbolChanged or HandleDisplayModeSelectedIndexChanged and write nothing
            // back. Index -1 leaves the combo blank when the symbols differ.
            if (AllSame(delegate(WaypointTag_t w) { return w.Symbol; }))
                this.mSymbol.Symbol = aWaypoints[0].Symbol;
            else
                this.mSymbol.SelectedIndex = -1;

            this.mDisplayMode.Enabled = !readOnly;
            if (AllSame(delegate(WaypointTag_t w) { return w.DisplayMode; }))
                this.mDisplayMode.SelectedItem = aWaypoints[0].DisplayMode;
            else
                this.mDisplayMode.SelectedIndex = -1;

            // Each call fills one box, stores its shown text as the Escape target, and records
            // whether the values differ; those flags decide later whether an empty box means
            // "leave alone".
            this.mHasMultiElevation = ShowNumber(this.mElevation, delegate(WaypointTag_t w) { return w.Altitude; }, Module1.FormatElevation, readOnly, out this.mDefaultElevation);
            this.mHasMultiDepth = ShowNumber(this.mDepth, delegate(WaypointTag_t w) { return w.Depth; }, Module1.FormatDepth, readOnly, out this.mDefaultDepth);
            this.mHasMultiProximity = ShowNumber(this.mProximity, delegate(WaypointTag_t w) { return w.Proximity; }, Module1.FormatDistance, readOnly, out this.mDefaultProximity);
            this.mHasMultiTemperature = ShowNumber(this.mTemperature, delegate(WaypointTag_t w) { return w.Temperature; }, Module1.FormatTemperature, readOnly, out this.mDefaultTemperature);
            // Text fields take the same path through ShowText; a null value is shown as an empty
            // box.
            this.mHasMultiStreet = ShowText(this.mStreet, delegate(WaypointTag_t w) { return w.Street; }, readOnly, out this.mDefaultStreet);
            this.mHasMultiCity = ShowText(this.mCity, delegate(WaypointTag_t w) { return w.City; }, readOnly, out this.mDefaultCity);
            this.mHasMultiState = ShowText(this.mState, delegate(WaypointTag_t w) { return w.State; }, readOnly, out this.mDefaultState);
            this.mHasMultiPostalCode = ShowText(this.mPostalCode, delegate(WaypointTag_t w) { return w.Zip; }, readOnly, out this.mDefaultPostalCode);
            this.mHasMultiCountry = ShowText(this.mCountry, delegate(WaypointTag_t w) { return w.Country; }, readOnly, out this.mDefaultCountry);
            this.mHasMultiPhoneNumber = ShowText(this.mPhoneNumber, delegate(WaypointTag_t w) { return w.Phone; }, readOnly, out this.mDefaultPhoneNumber);

            // Tooltips name the current units, so they are rebuilt on every show, including after
            // a units change.
            this.SetToolTipText();
            this.ResumeLayout();

            // Subscribing last keeps the filling above from triggering any write-back.
            this.Register();
            Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetGeoSettingsEvents().GeoSettingsChanged += new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);
            Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(this.HandleTransactionComplete);
            Module1.GetSelection().Events().BeforeSelectionChanged += new SelectionEventHandler_t(this.HandleBeforeSelectionChanged);
        }

        /// <summary>
        /// True when every waypoint yields an equal value under the default comparer: exact
        /// equality for doubles, ordinal equality for strings. Altitudes 10, 10, 12 give false at
        /// the third waypoint. An empty list gives false, so every field shows the multi-value
        /// text.
        /// </summary>
        private bool AllSame<T>(Func<WaypointTag_t, T> aValue)
        {
            if (this.mWaypoints.Count == 0)
                return false;
            // The first waypoint is compared with itself too, so a single waypoint always yields
            // true.
            T first = aValue(this.mWaypoints[0]);
            foreach (WaypointTag_t waypoint in this.mWaypoints)
            {
                if (!EqualityComparer<T>.Default.Equals(aValue(waypoint), first))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Shows one numeric field; answers whether the waypoints' values differ.
        /// </summary>
        private bool ShowNumber(Native.PropertiesTextBox_t aBox, Func<WaypointTag_t, double> aValue, Func<double, string> aFormat, bool aReadOnly, out string aDefault)
        {
            bool same = AllSame(aValue);
            // When all agree, the first waypoint's value is formatted in the user's units, e.g.
            // through Module1.FormatElevation.
            aBox.Text = same ? aFormat(aValue(this.mWaypoints[0])) : this.mMultiValueStr;
            aBox.ReadOnly = aReadOnly;
            // What Escape restores until the box is entered; HandleXEnter may replace it.
            aDefault = aBox.Text;
            // Returned inverted: true means the values differ.
            return !same;
        }

        private bool ShowText(Native.PropertiesTextBox_t aBox, Func<WaypointTag_t, string> aValue, bool aReadOnly, out string aDefault)
        {
            bool same = AllSame(aValue);
            // Null becomes empty so the box and the Escape target are never null.
            aBox.Text = same ? (aValue(this.mWaypoints[0]) ?? String.Empty) : this.mMultiValueStr;
            aBox.ReadOnly = aReadOnly;
            aDefault = aBox.Text;
            return !same;
        }

        /// <summary>
        /// Matches the Module1.Parse* methods: true and a value in stored units, or false for
        /// unreadable text.
        /// </summary>
        private delegate bool Parser_t(string aText, out double aValue);

        /// <summary>
        /// Applies a typed number to every waypoint. An empty box or the "<Multiple>" text
        /// changes nothing; text that is no value in the user's units is refused (false), so
        /// the field keeps the focus.
        /// </summary>
        private bool ValidateNumber(Native.PropertiesTextBox_t aBox, Parser_t aParse, Func<WaypointTag_t, double> aValue, Action<WaypointTag_t, double> aSetValue)
        {
            // Before any show or after release there is no list, and a read-only box is never
            // written; both count as valid so focus may leave.
            if (this.mWaypoints == null || aBox.ReadOnly)
                return true;
            // Surrounding spaces are ignored, so "  12 " parses like "12".
            string text = aBox.Text.Trim();
            if (text.Length == 0 || text == this.mMultiValueStr)
                return true;
            double value;
            // Returning false makes the Validating handler cancel, which keeps the focus in the
            // box.
            if (!aParse(text, out value))
                return false;
            // Only waypoints whose stored value differs from the parsed one are written. With
            // altitudes 10, 10, 12 and "12" typed, the first two change and the third is left.
            ApplyToWaypoints(delegate(WaypointTag_t w) { return aValue(w) != value; }, delegate(WaypointTag_t w) { aSetValue(w, value); });
            return true;
        }

        /// <summary>
        /// Applies a typed text to every waypoint; an empty box with differing values, or the
        /// "<Multiple>" text, changes nothing.
        /// </summary>
        private void ApplyText(Native.PropertiesTextBox_t aBox, bool aHasMulti, Func<WaypointTag_t, string> aValue, Action<WaypointTag_t, string> aSetValue)
        {
            // Stopping here keeps a pending tick from firing after this commit.
            this.mTimer.Stop();
            if (this.mWaypoints == null || aBox.ReadOnly)
                return;
            string text = aBox.Text;
            // When the waypoints agreed, an empty box is a real value: all cities "Oslo" and a
            // cleared box set every city to the empty string.
            if (text == this.mMultiValueStr || (aHasMulti && text.Length == 0))
                return;
            // The string != compares values ordinally, so an unchanged text writes nothing.
            ApplyToWaypoints(delegate(WaypointTag_t w) { return aValue(w) != text; }, delegate(WaypointTag_t w) { aSetValue(w, text); });
        }

        /// <summary>
        /// Changes the waypoints that differ; the database change that follows is this page's
        /// own, so it does not rebuild the page.
        /// </summary>
        private void ApplyToWaypoints(Func<WaypointTag_t, bool> aDiffers, Action<WaypointTag_t> aChange)
        {
            // The flag is set only when at least one waypoint was written, because the next
            // transaction is skipped on its strength; setting it without a write would swallow an
            // unrelated change.
            bool changed = false;
            foreach (WaypointTag_t waypoint in this.mWaypoints)
            {
                if (aDiffers(waypoint))
                {
                    aChange(waypoint);
                    changed = true;
                }
            }
            if (changed)
                this.mSuspendUpdate = true;
        }

        private bool ValidateElevation()
        {
            return ValidateNumber(this.mElevation, Module1.ParseElevation, delegate(WaypointTag_t w) { return w.Altitude; }, delegate(WaypointTag_t w, double v) { w.Altitude = v; });
        }

        private bool ValidateDepth()
        {
            return ValidateNumber(this.mDepth, Module1.ParseDepth, delegate(WaypointTag_t w) { return w.Depth; }, delegate(WaypointTag_t w, double v) { w.Depth = v; });
        }

        private bool ValidateProximity()
        {
            return ValidateNumber(this.mProximity, Module1.ParseDistance, delegate(WaypointTag_t w) { return w.Proximity; }, delegate(WaypointTag_t w, double v) { w.Proximity = v; });
        }

        private bool ValidateTemperature()
        {
            return ValidateNumber(this.mTemperature, Module1.ParseTemperature, delegate(WaypointTag_t w) { return w.Temperature; }, delegate(WaypointTag_t w, double v) { w.Temperature = v; });
        }

        private void HandleStreetChanged()
        {
            ApplyText(this.mStreet, this.mHasMultiStreet, delegate(WaypointTag_t w) { return w.Street; }, delegate(WaypointTag_t w, string v) { w.Street = v; });
        }

        private void HandleCityChanged()
        {
            ApplyText(this.mCity, this.mHasMultiCity, delegate(WaypointTag_t w) { return w.City; }, delegate(WaypointTag_t w, string v) { w.City = v; });
        }

        private void HandleStateChanged()
        {
            ApplyText(this.mState, this.mHasMultiState, delegate(WaypointTag_t w) { return w.State; }, delegate(WaypointTag_t w, string v) { w.State = v; });
        }

        private void HandlePostalCodeChanged()
        {
            ApplyText(this.mPostalCode, this.mHasMultiPostalCode, delegate(WaypointTag_t w) { return w.Zip; }, delegate(WaypointTag_t w, string v) { w.Zip = v; });
        }

        private void HandleCountryChanged()
        {
            ApplyText(this.mCountry, this.mHasMultiCountry, delegate(WaypointTag_t w) { return w.Country; }, delegate(WaypointTag_t w, string v) { w.Country = v; });
        }

        private void HandlePhoneNumberChanged()
        {
            ApplyText(this.mPhoneNumber, this.mHasMultiPhoneNumber, delegate(WaypointTag_t w) { return w.Phone; }, delegate(WaypointTag_t w, string v) { w.Phone = v; });
        }

        /// <summary>
        /// A symbol picked in the list goes to every waypoint.
        /// </summary>
        private void HandleSymbolChanged(object sender, EventArgs e)
        {
            // Index -1 is the blank state shown for differing symbols; it is not a symbol to
            // apply.
            if (this.mWaypoints == null || this.mSymbol.SelectedIndex == -1)
                return;
            Database.Symbol_t symbol = this.mSymbol.Symbol;
            ApplyToWaypoints(delegate(WaypointTag_t w) { return w.Symbol != symbol; }, delegate(WaypointTag_t w) { w.Symbol = symbol; });
        }

        private void HandleDisplayModeSelectedIndexChanged(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, which returns early without
            // writing.
            DisplayModeTag_t mode = this.mDisplayMode.SelectedItem as DisplayModeTag_t;
            if (this.mWaypoints == null || mode == null)
                return;
            // Reference comparison: a waypoint counts as differing unless its DisplayMode is the
            // very same object as the selected item.
            ApplyToWaypoints(delegate(WaypointTag_t w) { return (object)w.DisplayMode != (object)mode; }, delegate(WaypointTag_t w) { w.DisplayMode = mode; });
        }

        /// <summary>
        /// Stops following the waypoints and releases the shared timer and the components.
        /// </summary>
        private void ReleaseResources()
        {
            // Detaching first stops events from reaching a page whose timer is about to be
            // disposed.
            this.HideProperties();
            this.mTimer.Dispose();
            // With the list gone, any handler that still runs returns at its null check.
            this.mWaypoints = null;
            if (this.components != null)
                this.components.Dispose();
        }

        /// <summary>
        /// Rebuilds every box from the waypoints' current values; any uncommitted text in a box is
        /// replaced.
        /// </summary>
        private void Redisplay()
        {
            this.HideProperties();
            this.ShowProperties(this.mWaypoints);
        }

        /// <summary>
        /// Each numeric and text box gets three handlers: Enter prepares the box, KeyDown drives
        /// the timer and Escape, Validating commits when focus leaves.
        /// </summary>
        private void Register()
        {
            this.mSymbol.SymbolChanged += new EventHandler(this.HandleSymbolChanged);
            // Enter handlers detach themselves when they run and are reattached by Validating, so
            // the preparation runs once per focus visit.
            this.mElevation.Enter += new EventHandler(this.HandleElevationEnter);
            this.mElevation.KeyDown += new KeyEventHandler(this.HandleElevationKeyDown);
            this.mElevation.Validating += new CancelEventHandler(this.HandleElevationValidating);
            this.mDepth.Enter += new EventHandler(this.HandleDepthEnter);
            this.mDepth.KeyDown += new KeyEventHandler(this.HandleDepthKeyDown);
            this.mDepth.Validating += new CancelEventHandler(this.HandleDepthValidating);
            this.mProximity.Enter += new EventHandler(this.HandleProximityEnter);
            this.mProximity.KeyDown += new KeyEventHandler(this.HandleProximityKeyDown);
            this.mProximity.Validating += new CancelEventHandler(this.HandleProximityValidating);
            this.mTemperature.Enter += new EventHandler(this.HandleTemperatureEnter);
            this.mTemperature.KeyDown += new KeyEventHandler(this.HandleTemperatureKeyDown);
            this.mTemperature.Validating += new CancelEventHandler(this.HandleTemperatureValidating);
            this.mStreet.Enter += new EventHandler(this.HandleStreetEnter);
            this.mStreet.KeyDown += new KeyEventHandler(this.HandleStreetKeyDown);
            this.mStreet.Validating += new CancelEventHandler(this.HandleStreetValidating);
            this.mCity.Enter += new EventHandler(this.HandleCityEnter);
            this.mCity.KeyDown += new KeyEventHandler(this.HandleCityKeyDown);
            this.mCity.Validating += new CancelEventHandler(this.HandleCityValidating);
            this.mState.Enter += new EventHandler(this.HandleStateEnter);
            this.mState.KeyDown += new KeyEventHandler(this.HandleStateKeyDown);
            this.mState.Validating += new CancelEventHandler(this.HandleStateValidating);
            this.mPostalCode.Enter += new EventHandler(this.HandlePostalCodeEnter);
            this.mPostalCode.KeyDown += new KeyEventHandler(this.HandlePostalCodeKeyDown);
            this.mPostalCode.Validating += new CancelEventHandler(this.HandlePostalCodeValidating);
            this.mCountry.Enter += new EventHandler(this.HandleCountryEnter);
            this.mCountry.KeyDown += new KeyEventHandler(this.HandleCountryKeyDown);
            this.mCountry.Validating += new CancelEventHandler(this.HandleCountryValidating);
            this.mPhoneNumber.Enter += new EventHandler(this.HandlePhoneNumberEnter);
            this.mPhoneNumber.KeyDown += new KeyEventHandler(this.HandlePhoneNumberKeyDown);
            this.mPhoneNumber.Validating += new CancelEventHandler(this.HandlePhoneNumberValidating);
            this.mDisplayMode.SelectedIndexChanged += new EventHandler(this.HandleDisplayModeSelectedIndexChanged);
        }

        private void Unregister()
        {
            // Stopped first so no countdown started before the unsubscription can still commit.
            this.mTimer.Stop();
            this.mSymbol.SymbolChanged -= new EventHandler(this.HandleSymbolChanged);
            this.mElevation.Enter -= new EventHandler(this.HandleElevationEnter);
            this.mElevation.KeyDown -= new KeyEventHandler(this.HandleElevationKeyDown);
            this.mElevation.Validating -= new CancelEventHandler(this.HandleElevationValidating);
            this.mDepth.Enter -= new EventHandler(this.HandleDepthEnter);
            this.mDepth.KeyDown -= new KeyEventHandler(this.HandleDepthKeyDown);
            this.mDepth.Validating -= new CancelEventHandler(this.HandleDepthValidating);
            this.mProximity.Enter -= new EventHandler(this.HandleProximityEnter);
            this.mProximity.KeyDown -= new KeyEventHandler(this.HandleProximityKeyDown);
            this.mProximity.Validating -= new CancelEventHandler(this.HandleProximityValidating);
            this.mTemperature.Enter -= new EventHandler(this.HandleTemperatureEnter);
            this.mTemperature.KeyDown -= new KeyEventHandler(this.HandleTemperatureKeyDown);
            this.mTemperature.Validating -= new CancelEventHandler(this.HandleTemperatureValidating);
            this.mStreet.Enter -= new EventHandler(this.HandleStreetEnter);
            this.mStreet.KeyDown -= new KeyEventHandler(this.HandleStreetKeyDown);
            this.mStreet.Validating -= new CancelEventHandler(this.HandleStreetValidating);
            this.mCity.Enter -= new EventHandler(this.HandleCityEnter);
            this.mCity.KeyDown -= new KeyEventHandler(this.HandleCityKeyDown);
            this.mCity.Validating -= new CancelEventHandler(this.HandleCityValidating);
            this.mState.Enter -= new EventHandler(this.HandleStateEnter);
            this.mState.KeyDown -= new KeyEventHandler(this.HandleStateKeyDown);
            this.mState.Validating -= new CancelEventHandler(this.HandleStateValidating);
            this.mPostalCode.Enter -= new EventHandler(this.HandlePostalCodeEnter);
            this.mPostalCode.KeyDown -= new KeyEventHandler(this.HandlePostalCodeKeyDown);
            this.mPostalCode.Validating -= new CancelEventHandler(this.HandlePostalCodeValidating);
            this.mCountry.Enter -= new EventHandler(this.HandleCountryEnter);
            this.mCountry.KeyDown -= new KeyEventHandler(this.HandleCountryKeyDown);
            this.mCountry.Validating -= new CancelEventHandler(this.HandleCountryValidating);
            this.mPhoneNumber.Enter -= new EventHandler(this.HandlePhoneNumberEnter);
            this.mPhoneNumber.KeyDown -= new KeyEventHandler(this.HandlePhoneNumberKeyDown);
            this.mPhoneNumber.Validating -= new CancelEventHandler(this.HandlePhoneNumberValidating);
            this.mDisplayMode.SelectedIndexChanged -= new EventHandler(this.HandleDisplayModeSelectedIndexChanged);
        }

        /// <summary>
        /// Each tooltip names the unit currently configured in Module1's units settings for its
        /// field.
        /// </summary>
        private unsafe void SetToolTipText()
        {
            this.mToolTip.SetToolTip(this.mProximity, String.Format(Module1.GetResManager2().GetString("Proximity of this waypoint in {0}"), Module1.GetUnitName(Module1.GetDistanceUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(this.mElevation, String.Format(Module1.GetResManager2().GetString("Elevation of this waypoint in {0}"), Module1.GetUnitName(Module1.GetElevationUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(this.mDepth, String.Format(Module1.GetResManager2().GetString("Depth of this waypoint in {0}"), Module1.GetUnitName(Module1.GetDepthUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(this.mTemperature, String.Format(Module1.GetResManager2().GetString("Temperature in {0}"), Module1.GetUnitName(Module1.GetTemperatureUnits(Module1.GetUnitsSettings()))));
        }

        /// <summary>
        /// Commits every box through the same paths as a timer tick or a text Validating, while
        /// mWaypoints still holds the old selection. A numeric box whose text does not parse is
        /// passed over without any message.
        /// </summary>
        private void StoreWaypoints()
        {
            this.HandleElevationChanged(this, EventArgs.Empty);
            this.HandleDepthChanged(this, EventArgs.Empty);
            this.HandleProximityChanged(this, EventArgs.Empty);
            this.HandleTemperatureChanged(this, EventArgs.Empty);
            // Text boxes have no timer commit, so this is the only place an uncommitted text edit
            // is saved besides Validating.
            this.HandleStreetChanged();
            this.HandleCityChanged();
            this.HandleStateChanged();
            this.HandlePostalCodeChanged();
            this.HandleCountryChanged();
            this.HandlePhoneNumberChanged();
        }

        /// <summary>
        /// Timer tick handler for elevation while that box has focus; also called directly by
        /// StoreWaypoints.
        /// </summary>
        private void HandleElevationChanged(object sender, EventArgs e)
        {
            this.mTimer.Stop();
            // The result is ignored: unreadable text during typing is left for Validating to
            // refuse.
            this.ValidateElevation();
        }

        /// <summary>
        /// Runs once per focus visit, because it detaches itself here.
        /// </summary>
        private void HandleElevationEnter(object sender, EventArgs e)
        {
            this.mElevation.Enter -= new EventHandler(this.HandleElevationEnter);
            // Ties the shared timer to this box for the visit; Validating removes it once the
            // value is accepted.
            this.mTimer.Tick += new EventHandler(this.HandleElevationChanged);
            // A differing field is cleared so the user types a new value instead of editing the
            // marker; the Escape target becomes empty so Escape then leaves every waypoint
            // untouched.
            if (this.mHasMultiElevation)
            {
                this.mDefaultElevation = String.Empty;
                this.mElevation.Text = String.Empty;
            }
            else
            {
                // For a shared value Escape returns to the text shown on entry.
                this.mDefaultElevation = this.mElevation.Text;
            }
        }

        /// <summary>
        /// Stop then Start restarts the 700 ms countdown on every key, so a commit happens only
        /// after a pause.
        /// </summary>
        private void HandleElevationKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                // Restores the text from entry, then moves focus to the parent, which raises
                // Validating. For a differing field the empty text validates as "no change" and
                // Validating puts the marker back.
                this.mElevation.Text = this.mDefaultElevation;
                this.mElevation.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        /// <summary>
        /// On success the box returns to its idle state: Enter reattached, tick detached, marker
        /// restored if it was left empty.
        /// </summary>
        private void HandleElevationValidating(object sender, CancelEventArgs e)
        {
            if (this.ValidateElevation())
            {
                this.mElevation.Enter += new EventHandler(this.HandleElevationEnter);
                this.mTimer.Tick -= new EventHandler(this.HandleElevationChanged);
                // An empty box on a differing field means "left alone", so the marker is shown
                // again and becomes the Escape target.
                if ((this.mHasMultiElevation && String.IsNullOrEmpty(this.mElevation.Text)))
                {
                    this.mElevation.Text = this.mMultiValueStr;
                    this.mDefaultElevation = this.mMultiValueStr;
                }
            }
            else
            {
                // Cancelling keeps focus here; Enter stays detached and the tick stays attached
                // until a valid value is entered.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Depth follows the same timer, Enter, Escape and Validating cycle as elevation.
        /// </summary>
        private void HandleDepthChanged(object sender, EventArgs e)
        {
            this.mTimer.Stop();
            this.ValidateDepth();
        }

        /// <summary>
        /// Same preparation as HandleElevationEnter, for depth.
        /// </summary>
        private void HandleDepthEnter(object sender, EventArgs e)
        {
            this.mDepth.Enter -= new EventHandler(this.HandleDepthEnter);
            this.mTimer.Tick += new EventHandler(this.HandleDepthChanged);
            if (this.mHasMultiDepth)
            {
                this.mDefaultDepth = String.Empty;
                this.mDepth.Text = String.Empty;
            }
            else
            {
                this.mDefaultDepth = this.mDepth.Text;
            }
        }

        /// <summary>
        /// Same countdown and Escape handling as elevation, for depth.
        /// </summary>
        private void HandleDepthKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mDepth.Text = this.mDefaultDepth;
                this.mDepth.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        /// <summary>
        /// Same accept-or-cancel logic as elevation, for depth.
        /// </summary>
        private void HandleDepthValidating(object sender, CancelEventArgs e)
        {
            if (this.ValidateDepth())
            {
                this.mDepth.Enter += new EventHandler(this.HandleDepthEnter);
                this.mTimer.Tick -= new EventHandler(this.HandleDepthChanged);
                if ((this.mHasMultiDepth && String.IsNullOrEmpty(this.mDepth.Text)))
                {
                    this.mDepth.Text = this.mMultiValueStr;
                    this.mDefaultDepth = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Proximity follows the elevation cycle, parsed with the distance units.
        /// </summary>
        private void HandleProximityChanged(object sender, EventArgs e)
        {
            this.mTimer.Stop();
            this.ValidateProximity();
        }

        private void HandleProximityEnter(object sender, EventArgs e)
        {
            this.mProximity.Enter -= new EventHandler(this.HandleProximityEnter);
            this.mTimer.Tick += new EventHandler(this.HandleProximityChanged);
            if (this.mHasMultiProximity)
            {
                this.mDefaultProximity = String.Empty;
                this.mProximity.Text = String.Empty;
            }
            else
            {
                this.mDefaultProximity = this.mProximity.Text;
            }
        }

        private void HandleProximityKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mProximity.Text = this.mDefaultProximity;
                this.mProximity.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandleProximityValidating(object sender, CancelEventArgs e)
        {
            if (this.ValidateProximity())
            {
                this.mProximity.Enter += new EventHandler(this.HandleProximityEnter);
                this.mTimer.Tick -= new EventHandler(this.HandleProximityChanged);
                if ((this.mHasMultiProximity && String.IsNullOrEmpty(this.mProximity.Text)))
                {
                    this.mProximity.Text = this.mMultiValueStr;
                    this.mDefaultProximity = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Temperature follows the elevation cycle, parsed with the temperature units.
        /// </summary>
        private void HandleTemperatureChanged(object sender, EventArgs e)
        {
            this.mTimer.Stop();
            this.ValidateTemperature();
        }

        private void HandleTemperatureEnter(object sender, EventArgs e)
        {
            this.mTemperature.Enter -= new EventHandler(this.HandleTemperatureEnter);
            this.mTimer.Tick += new EventHandler(this.HandleTemperatureChanged);
            if (this.mHasMultiTemperature)
            {
                this.mDefaultTemperature = String.Empty;
                this.mTemperature.Text = String.Empty;
            }
            else
            {
                this.mDefaultTemperature = this.mTemperature.Text;
            }
        }

        private void HandleTemperatureKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mTemperature.Text = this.mDefaultTemperature;
                this.mTemperature.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandleTemperatureValidating(object sender, CancelEventArgs e)
        {
            if (this.ValidateTemperature())
            {
                this.mTemperature.Enter += new EventHandler(this.HandleTemperatureEnter);
                this.mTimer.Tick -= new EventHandler(this.HandleTemperatureChanged);
                if ((this.mHasMultiTemperature && String.IsNullOrEmpty(this.mTemperature.Text)))
                {
                    this.mTemperature.Text = this.mMultiValueStr;
                    this.mDefaultTemperature = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Text boxes attach no tick handler on entry; they are committed in Validating instead.
        /// </summary>
        private void HandleStreetEnter(object sender, EventArgs e)
        {
            this.mStreet.Enter -= new EventHandler(this.HandleStreetEnter);
            // As for numbers, a differing field starts empty and its Escape target is empty.
            if (this.mHasMultiStreet)
            {
                this.mDefaultStreet = String.Empty;
                this.mStreet.Text = String.Empty;
            }
            else
            {
                this.mDefaultStreet = this.mStreet.Text;
            }
        }

        /// <summary>
        /// Escape restores the entry text and moves focus away; the countdown start below commits
        /// nothing for this box.
        /// </summary>
        private void HandleStreetKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mStreet.Text = this.mDefaultStreet;
                this.mStreet.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        /// <summary>
        /// Text is always accepted, so this never cancels and focus always leaves.
        /// </summary>
        private void HandleStreetValidating(object sender, CancelEventArgs e)
        {
            // Commits first, so the marker restored below is never written as a street.
            this.HandleStreetChanged();
            this.mStreet.Enter += new EventHandler(this.HandleStreetEnter);
            // After the commit an empty box on a differing field shows the marker again.
            if ((this.mHasMultiStreet && String.IsNullOrEmpty(this.mStreet.Text)))
            {
                this.mStreet.Text = this.mMultiValueStr;
                this.mDefaultStreet = this.mMultiValueStr;
            }
        }

        /// <summary>
        /// City, state, postal code, country and phone number repeat the street pattern with their
        /// own fields.
        /// </summary>
        private void HandleCityEnter(object sender, EventArgs e)
        {
            this.mCity.Enter -= new EventHandler(this.HandleCityEnter);
            if (this.mHasMultiCity)
            {
                this.mDefaultCity = String.Empty;
                this.mCity.Text = String.Empty;
            }
            else
            {
                this.mDefaultCity = this.mCity.Text;
            }
        }

        private void HandleCityKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mCity.Text = this.mDefaultCity;
                this.mCity.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandleCityValidating(object sender, CancelEventArgs e)
        {
            this.HandleCityChanged();
            this.mCity.Enter += new EventHandler(this.HandleCityEnter);
            if ((this.mHasMultiCity && String.IsNullOrEmpty(this.mCity.Text)))
            {
                this.mCity.Text = this.mMultiValueStr;
                this.mDefaultCity = this.mMultiValueStr;
            }
        }

        /// <summary>
        /// Same Enter preparation as the street box, for state.
        /// </summary>
        private void HandleStateEnter(object sender, EventArgs e)
        {
            this.mState.Enter -= new EventHandler(this.HandleStateEnter);
            if (this.mHasMultiState)
            {
                this.mDefaultState = String.Empty;
                this.mState.Text = String.Empty;
            }
            else
            {
                this.mDefaultState = this.mState.Text;
            }
        }

        private void HandleStateKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mState.Text = this.mDefaultState;
                this.mState.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandleStateValidating(object sender, CancelEventArgs e)
        {
            this.HandleStateChanged();
            this.mState.Enter += new EventHandler(this.HandleStateEnter);
            if ((this.mHasMultiState && String.IsNullOrEmpty(this.mState.Text)))
            {
                this.mState.Text = this.mMultiValueStr;
                this.mDefaultState = this.mMultiValueStr;
            }
        }

        private void HandlePostalCodeEnter(object sender, EventArgs e)
        {
            this.mPostalCode.Enter -= new EventHandler(this.HandlePostalCodeEnter);
            if (this.mHasMultiPostalCode)
            {
                this.mDefaultPostalCode = String.Empty;
                this.mPostalCode.Text = String.Empty;
            }
            else
            {
                this.mDefaultPostalCode = this.mPostalCode.Text;
            }
        }

        private void HandlePostalCodeKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mPostalCode.Text = this.mDefaultPostalCode;
                this.mPostalCode.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandlePostalCodeValidating(object sender, CancelEventArgs e)
        {
            this.HandlePostalCodeChanged();
            this.mPostalCode.Enter += new EventHandler(this.HandlePostalCodeEnter);
            if ((this.mHasMultiPostalCode && String.IsNullOrEmpty(this.mPostalCode.Text)))
            {
                this.mPostalCode.Text = this.mMultiValueStr;
                this.mDefaultPostalCode = this.mMultiValueStr;
            }
        }

        private void HandleCountryEnter(object sender, EventArgs e)
        {
            this.mCountry.Enter -= new EventHandler(this.HandleCountryEnter);
            if (this.mHasMultiCountry)
            {
                this.mDefaultCountry = String.Empty;
                this.mCountry.Text = String.Empty;
            }
            else
            {
                this.mDefaultCountry = this.mCountry.Text;
            }
        }

        private void HandleCountryKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mCountry.Text = this.mDefaultCountry;
                this.mCountry.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandleCountryValidating(object sender, CancelEventArgs e)
        {
            this.HandleCountryChanged();
            this.mCountry.Enter += new EventHandler(this.HandleCountryEnter);
            if ((this.mHasMultiCountry && String.IsNullOrEmpty(this.mCountry.Text)))
            {
                this.mCountry.Text = this.mMultiValueStr;
                this.mDefaultCountry = this.mMultiValueStr;
            }
        }

        private void HandlePhoneNumberEnter(object sender, EventArgs e)
        {
            this.mPhoneNumber.Enter -= new EventHandler(this.HandlePhoneNumberEnter);
            if (this.mHasMultiPhoneNumber)
            {
                this.mDefaultPhoneNumber = String.Empty;
                this.mPhoneNumber.Text = String.Empty;
            }
            else
            {
                this.mDefaultPhoneNumber = this.mPhoneNumber.Text;
            }
        }

        private void HandlePhoneNumberKeyDown(object sender, KeyEventArgs e)
        {
            this.mTimer.Stop();
            if (e.KeyCode == Keys.Escape)
            {
                this.mPhoneNumber.Text = this.mDefaultPhoneNumber;
                this.mPhoneNumber.Parent.Focus();
            }
            else
            {
                this.mTimer.Start();
            }
        }

        private void HandlePhoneNumberValidating(object sender, CancelEventArgs e)
        {
            this.HandlePhoneNumberChanged();
            this.mPhoneNumber.Enter += new EventHandler(this.HandlePhoneNumberEnter);
            if ((this.mHasMultiPhoneNumber && String.IsNullOrEmpty(this.mPhoneNumber.Text)))
            {
                this.mPhoneNumber.Text = this.mMultiValueStr;
                this.mDefaultPhoneNumber = this.mMultiValueStr;
            }
        }

        /// <summary>
        /// Called for each completed database transaction while the page is shown.
        /// </summary>
        private unsafe void HandleTransactionComplete(NativeStd.TableChangeSet* aTableChanges)
        {
            // The first transaction after a write is taken as this page's own and only clears the
            // flag, so the page is not rebuilt while the user is typing.
            if (this.mSuspendUpdate)
            {
                this.mSuspendUpdate = false;
            }
            else
            {
                // Other transactions rebuild the page when Module1.HasTableChanges reports changes
                // in the set.
                if (Module1.HasTableChanges(aTableChanges, 0))
                {
                    this.Redisplay();
                }
            }
        }

        /// <summary>
        /// Geo settings can change how values are shown, so every box is rebuilt.
        /// </summary>
        private void HandleGeoSettingsChanged()
        {
            this.Redisplay();
        }

        /// <summary>
        /// New units change both the formatted values and the tooltip unit names.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            this.Redisplay();
        }

        /// <summary>
        /// Runs before the selection changes, so pending edits reach the waypoints still listed in
        /// mWaypoints.
        /// </summary>
        private void HandleBeforeSelectionChanged()
        {
            this.StoreWaypoints();
        }

        /// <summary>
        /// Standard dispose pattern: managed cleanup only when called from Dispose, never from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Unsubscribes from the application events, disposes the timer and the
                    // component container.
                    this.ReleaseResources();
                }
                finally
                {
                    // In finally so the base control is disposed even when releasing throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: other managed objects may already be finalized, so only the base
                // runs.
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Owns the tooltip, so disposing it here releases the tooltip too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The waypoints being edited; null before the first show and after release, which every
        /// write path checks.
        /// </summary>
        private IList<WaypointTag_t> mWaypoints;
        private Native.PropertiesTextBox_t mNameText;
        private ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private Native.PropertiesTextBox_t mPosition;
        private Native.PropertiesTextBox_t mElevation;
        private Native.PropertiesTextBox_t mDepth;
        private Native.PropertiesTextBox_t mProximity;
        private Native.PropertiesTextBox_t mTemperature;
        private Native.PropertiesTextBox_t mStreet;
        private Native.PropertiesTextBox_t mCity;
        private Native.PropertiesTextBox_t mState;
        private Native.PropertiesTextBox_t mPostalCode;
        private Native.PropertiesTextBox_t mCountry;
        private Native.PropertiesTextBox_t mPhoneNumber;
        private ToolTip mToolTip;
        /// <summary>
        /// Escape targets per box: the text shown on entry, empty for a differing field, or the
        /// marker after such a field is left empty.
        /// </summary>
        private String mDefaultElevation;
        private String mDefaultDepth;
        private String mDefaultProximity;
        private String mDefaultTemperature;
        private String mDefaultStreet;
        private String mDefaultCity;
        private String mDefaultState;
        private String mDefaultPostalCode;
        private String mDefaultCountry;
        private String mDefaultPhoneNumber;
        /// <summary>
        /// Per box, whether the waypoints' values differed at the last show; decides whether an
        /// empty box is a value or "leave alone".
        /// </summary>
        private Boolean mHasMultiElevation;
        private Boolean mHasMultiDepth;
        private Boolean mHasMultiProximity;
        private Boolean mHasMultiTemperature;
        private Boolean mHasMultiStreet;
        private Boolean mHasMultiCity;
        private Boolean mHasMultiState;
        private Boolean mHasMultiPostalCode;
        private Boolean mHasMultiCountry;
        private Boolean mHasMultiPhoneNumber;
        /// <summary>
        /// Compared against box text to recognize "no change", so it must stay identical to what
        /// ShowNumber and ShowText put in the boxes.
        /// </summary>
        private String mMultiValueStr;
        /// <summary>
        /// Shared typing countdown; its Tick holds the handler of the numeric box being edited, if
        /// any.
        /// </summary>
        private Timer mTimer;
        /// <summary>
        /// Set by ApplyToWaypoints after a write and cleared by the next transaction, which then
        /// does not rebuild the page.
        /// </summary>
        private Boolean mSuspendUpdate;

    }
}
