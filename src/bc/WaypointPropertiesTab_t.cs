/*
 * Shows one waypoint's properties in a tab and edits them through Windows Forms data binding.
 * InitializeComponent builds the layout of labelled text boxes, and the protected overrides hand
 * these controls and the waypoint to the base class. ShowProperties sets each editable box's
 * read-only state from the editor's rights. It binds the four measured values through the
 * DataBindingConverter_t format and parse handlers, binds the six address fields directly,
 * registers the boxes with the delayed binding and subscribes to unit changes. HideProperties
 * undoes this and must follow each ShowProperties, so that bindings and the UnitsUpdated
 * subscription do not pile up.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// class holding the ui for the waypoint props tab
    /// </summary>
    class WaypointPropertiesTab_t : WaypointPropertiesTabBase_t
    {
        /// <summary>
        /// The waypoint being shown; this class assigns it only through the Waypoint setter, and
        /// ShowProperties reads it after the base call.
        /// </summary>
        private WaypointTag_t mWaypoint;
        private IContainer components;
        private FlowLayoutPanel mOuterLayout;
        private ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private PropertiesTextBox_t mElevation;
        private PropertiesTextBox_t mNameText;
        private PropertiesTextBox_t mPosition;
        private PropertiesTextBox_t mProximity;
        private PropertiesTextBox_t mTemperature;
        private PropertiesTextBox_t mDepth;
        private PropertiesTextBox_t mStreet;
        private PropertiesTextBox_t mCity;
        private PropertiesTextBox_t mState;
        private PropertiesTextBox_t mZip;
        private PropertiesTextBox_t mCountry;
        private PropertiesTextBox_t mPhone;
        private Label mDateModified;
        private Label mDateCreated;
        private TableLayoutPanel mDepthPanel;
        private Label mDateLabel;
        private Label mDateCreatedLabel;
        private ToolTip mToolTip;

        public WaypointPropertiesTab_t()
        {
            // If anything below throws, the half-built control is disposed, because the caller
            // never receives it.
            try
            {
                InitializeComponent();
                Initialize();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public override void ShowProperties(WaypointTag_t aWptTag)
        {
            // The base call comes first, because everything below reads mWaypoint, which is
            // assigned only through the Waypoint setter.
            base.ShowProperties(aWptTag);
            SetToolTipText();

            // Set the read only state.
            bool canModifyData = Module1.GetUserDataEditor().CanModifyData();
            mElevation.ReadOnly = !canModifyData;
            mDepth.ReadOnly = !canModifyData;
            mProximity.ReadOnly = !canModifyData;
            mTemperature.ReadOnly = !canModifyData;
            mStreet.ReadOnly = !canModifyData;
            mCity.ReadOnly = !canModifyData;
            mState.ReadOnly = !canModifyData;
            mZip.ReadOnly = !canModifyData;
            mCountry.ReadOnly = !canModifyData;
            mPhone.ReadOnly = !canModifyData;

            // Added here and removed in HideProperties; a second ShowProperties without a
            // HideProperties in between would add the handler again, and it would then run twice
            // for each unit change.
            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;

            // A display mode the module does not accept leaves the combo with no selection,
            // instead of selecting an item that does not match.
            if (!Module1.IsValidDisplayMode(mWaypoint.DisplayMode))
            {
                mDisplayMode.SelectedIndex = -1;
            }
            else
            {
                mDisplayMode.SelectedItem = mWaypoint.DisplayMode;
            }

            // The four measured values bind with formatting on and write back to the waypoint only
            // on validation, so a half-typed number is not parsed while the user types; the
            // converter's Format and Parse handlers translate between the stored value and the
            // displayed text.
            Binding elevationBinding =
                new Binding("Text", mWaypoint, "Altitude", true,
                            DataSourceUpdateMode.OnValidation);
            elevationBinding.Format +=
                Singleton_t<DataBindingConverter_t>.Instance.HandleElevationFormat;
            elevationBinding.Parse +=
                Singleton_t<DataBindingConverter_t>.Instance.HandleElevationParse;
            mElevation.DataBindings.Add(elevationBinding);

            Binding depthBinding =
                new Binding("Text", mWaypoint, "Depth", true,
                            DataSourceUpdateMode.OnValidation);
            depthBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleDepthFormat;
            depthBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleDepthParse;
            mDepth.DataBindings.Add(depthBinding);

            Binding tempBinding =
                new Binding("Text", mWaypoint, "Temperature", true,
                            DataSourceUpdateMode.OnValidation);
            tempBinding.Format +=
                Singleton_t<DataBindingConverter_t>.Instance.HandleTemperatureFormat;
            tempBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleTemperatureParse;
            mTemperature.DataBindings.Add(tempBinding);

            Binding proximityBinding =
                new Binding("Text", mWaypoint, "Proximity", true,
                            DataSourceUpdateMode.OnValidation);
            proximityBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat;
            proximityBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceParse;
            mProximity.DataBindings.Add(proximityBinding);

            // The address fields are plain strings, so they bind without formatting and write back
            // on every property change.
            mStreet.DataBindings.Add("Text", mWaypoint, "Street", false, DataSourceUpdateMode.OnPropertyChanged);
            mCity.DataBindings.Add("Text", mWaypoint, "City", false, DataSourceUpdateMode.OnPropertyChanged);
            mState.DataBindings.Add("Text", mWaypoint, "State", false, DataSourceUpdateMode.OnPropertyChanged);
            mZip.DataBindings.Add("Text", mWaypoint, "Zip", false, DataSourceUpdateMode.OnPropertyChanged);
            mCountry.DataBindings.Add("Text", mWaypoint, "Country", false, DataSourceUpdateMode.OnPropertyChanged);
            mPhone.DataBindings.Add("Text", mWaypoint, "Phone", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each of the ten bound boxes is registered with the module's delayed binding after
            // its binding has been added.
            Module1.GetDelayedBinding().Register(mDepth);
            Module1.GetDelayedBinding().Register(mElevation);
            Module1.GetDelayedBinding().Register(mProximity);
            Module1.GetDelayedBinding().Register(mTemperature);
            Module1.GetDelayedBinding().Register(mStreet);
            Module1.GetDelayedBinding().Register(mCity);
            Module1.GetDelayedBinding().Register(mState);
            Module1.GetDelayedBinding().Register(mZip);
            Module1.GetDelayedBinding().Register(mCountry);
            Module1.GetDelayedBinding().Register(mPhone);
        }

        /// <summary>
        /// Tears down what ShowProperties set up, ending with removal of the UnitsUpdated handler
        /// so no unit change reaches a tab whose bindings are gone.
        /// </summary>
        public override void HideProperties()
        {
            base.HideProperties();

            Module1.GetDelayedBinding().Unregister(mDepth);
            Module1.GetDelayedBinding().Unregister(mElevation);
            Module1.GetDelayedBinding().Unregister(mProximity);
            Module1.GetDelayedBinding().Unregister(mTemperature);

            // MakeBindingsInert runs before the Clear calls, while the bindings still exist for it
            // to act on.
            MakeBindingsInert(mDepth, mElevation, mProximity, mTemperature, mStreet, mCity, mState, mZip, mCountry, mPhone);
            mDepth.DataBindings.Clear();
            mElevation.DataBindings.Clear();
            mProximity.DataBindings.Clear();
            mTemperature.DataBindings.Clear();
            mStreet.DataBindings.Clear();
            mCity.DataBindings.Clear();
            mState.DataBindings.Clear();
            mZip.DataBindings.Clear();
            mCountry.DataBindings.Clear();
            mPhone.DataBindings.Clear();

            Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaypointPropertiesTab_t));
            System.Windows.Forms.Label theNameLabel;
            System.Windows.Forms.TableLayoutPanel theNamePanel;
            System.Windows.Forms.Label theStreetLabel;
            System.Windows.Forms.Label theCityLabel;
            System.Windows.Forms.Label theStateLabel;
            System.Windows.Forms.Label theZipLabel;
            System.Windows.Forms.Label theCountryLabel;
            System.Windows.Forms.Label thePhoneLabel;
            System.Windows.Forms.Label theSymbolLabel;
            System.Windows.Forms.Label thePositionLabel;
            System.Windows.Forms.Label theElevationLabel;
            System.Windows.Forms.Label theDepthLabel;
            System.Windows.Forms.Label theProximityLabel;
            System.Windows.Forms.Label theTemperatureLabel;
            System.Windows.Forms.TableLayoutPanel theDisplayPanel;
            System.Windows.Forms.TableLayoutPanel thePositionPanel;
            System.Windows.Forms.TableLayoutPanel theElevationPanel;
            System.Windows.Forms.TableLayoutPanel theProximityPanel;
            System.Windows.Forms.TableLayoutPanel theTemperaturePanel;
            System.Windows.Forms.TableLayoutPanel theStreetPanel;
            System.Windows.Forms.TableLayoutPanel theCityPanel;
            System.Windows.Forms.TableLayoutPanel theStatePanel;
            System.Windows.Forms.TableLayoutPanel theZipPanel;
            System.Windows.Forms.TableLayoutPanel theCountryPanel;
            System.Windows.Forms.TableLayoutPanel thePhonePanel;
            System.Windows.Forms.TableLayoutPanel theDatePanel;
            System.Windows.Forms.TableLayoutPanel theDateCreatedPanel;
            this.mNameText = new Native.PropertiesTextBox_t();
            this.mDisplayMode = new System.Windows.Forms.ComboBox();
            this.mSymbol = new bc.WaypointSymbolCombo_t();
            this.mPosition = new Native.PropertiesTextBox_t();
            this.mElevation = new Native.PropertiesTextBox_t();
            this.mProximity = new Native.PropertiesTextBox_t();
            this.mTemperature = new Native.PropertiesTextBox_t();
            this.mStreet = new Native.PropertiesTextBox_t();
            this.mCity = new Native.PropertiesTextBox_t();
            this.mState = new Native.PropertiesTextBox_t();
            this.mZip = new Native.PropertiesTextBox_t();
            this.mCountry = new Native.PropertiesTextBox_t();
            this.mPhone = new Native.PropertiesTextBox_t();
            this.mDateLabel = new System.Windows.Forms.Label();
            this.mDateModified = new System.Windows.Forms.Label();
            this.mDateCreatedLabel = new System.Windows.Forms.Label();
            this.mDateCreated = new System.Windows.Forms.Label();
            this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mDepthPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDepth = new Native.PropertiesTextBox_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theNameLabel = new System.Windows.Forms.Label();
            theStreetLabel = new System.Windows.Forms.Label();
            theCityLabel = new System.Windows.Forms.Label();
            theStateLabel = new System.Windows.Forms.Label();
            theZipLabel = new System.Windows.Forms.Label();
            theCountryLabel = new System.Windows.Forms.Label();
            thePhoneLabel = new System.Windows.Forms.Label();
            theSymbolLabel = new System.Windows.Forms.Label();
            thePositionLabel = new System.Windows.Forms.Label();
            theElevationLabel = new System.Windows.Forms.Label();
            theDepthLabel = new System.Windows.Forms.Label();
            theProximityLabel = new System.Windows.Forms.Label();
            theTemperatureLabel = new System.Windows.Forms.Label();
            theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            theElevationPanel = new System.Windows.Forms.TableLayoutPanel();
            theProximityPanel = new System.Windows.Forms.TableLayoutPanel();
            theTemperaturePanel = new System.Windows.Forms.TableLayoutPanel();
            theStreetPanel = new System.Windows.Forms.TableLayoutPanel();
            theCityPanel = new System.Windows.Forms.TableLayoutPanel();
            theStatePanel = new System.Windows.Forms.TableLayoutPanel();
            theZipPanel = new System.Windows.Forms.TableLayoutPanel();
            theCountryPanel = new System.Windows.Forms.TableLayoutPanel();
            thePhonePanel = new System.Windows.Forms.TableLayoutPanel();
            theDatePanel = new System.Windows.Forms.TableLayoutPanel();
            theDateCreatedPanel = new System.Windows.Forms.TableLayoutPanel();
            theNamePanel.SuspendLayout();
            theDisplayPanel.SuspendLayout();
            thePositionPanel.SuspendLayout();
            theElevationPanel.SuspendLayout();
            theProximityPanel.SuspendLayout();
            theTemperaturePanel.SuspendLayout();
            theStreetPanel.SuspendLayout();
            theCityPanel.SuspendLayout();
            theStatePanel.SuspendLayout();
            theZipPanel.SuspendLayout();
            theCountryPanel.SuspendLayout();
            thePhonePanel.SuspendLayout();
            theDatePanel.SuspendLayout();
            theDateCreatedPanel.SuspendLayout();
            this.mOuterLayout.SuspendLayout();
            this.mDepthPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theNameLabel
            // 
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            // 
            // theStreetLabel
            // 
            resources.ApplyResources(theStreetLabel, "theStreetLabel");
            theStreetLabel.Name = "theStreetLabel";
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
            // theZipLabel
            // 
            resources.ApplyResources(theZipLabel, "theZipLabel");
            theZipLabel.Name = "theZipLabel";
            // 
            // theCountryLabel
            // 
            resources.ApplyResources(theCountryLabel, "theCountryLabel");
            theCountryLabel.Name = "theCountryLabel";
            // 
            // thePhoneLabel
            // 
            resources.ApplyResources(thePhoneLabel, "thePhoneLabel");
            thePhoneLabel.Name = "thePhoneLabel";
            // 
            // theSymbolLabel
            // 
            resources.ApplyResources(theSymbolLabel, "theSymbolLabel");
            theSymbolLabel.Name = "theSymbolLabel";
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
            // theDepthLabel
            // 
            resources.ApplyResources(theDepthLabel, "theDepthLabel");
            theDepthLabel.Name = "theDepthLabel";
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
            // theDisplayPanel
            // 
            resources.ApplyResources(theDisplayPanel, "theDisplayPanel");
            theDisplayPanel.Controls.Add(this.mDisplayMode, 2, 0);
            theDisplayPanel.Controls.Add(this.mSymbol, 1, 0);
            theDisplayPanel.Controls.Add(theSymbolLabel, 0, 0);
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
            theStreetPanel.Controls.Add(theStreetLabel, 0, 0);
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
            // theZipPanel
            // 
            resources.ApplyResources(theZipPanel, "theZipPanel");
            theZipPanel.Controls.Add(this.mZip, 1, 0);
            theZipPanel.Controls.Add(theZipLabel, 0, 0);
            theZipPanel.Name = "theZipPanel";
            // 
            // mZip
            // 
            resources.ApplyResources(this.mZip, "mZip");
            this.mZip.Name = "mZip";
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
            // thePhonePanel
            // 
            resources.ApplyResources(thePhonePanel, "thePhonePanel");
            thePhonePanel.Controls.Add(this.mPhone, 1, 0);
            thePhonePanel.Controls.Add(thePhoneLabel, 0, 0);
            thePhonePanel.Name = "thePhonePanel";
            // 
            // mPhone
            // 
            resources.ApplyResources(this.mPhone, "mPhone");
            this.mPhone.Name = "mPhone";
            // 
            // theDatePanel
            // 
            resources.ApplyResources(theDatePanel, "theDatePanel");
            theDatePanel.Controls.Add(this.mDateLabel, 0, 0);
            theDatePanel.Controls.Add(this.mDateModified, 1, 0);
            theDatePanel.Name = "theDatePanel";
            // 
            // mDateLabel
            // 
            resources.ApplyResources(this.mDateLabel, "mDateLabel");
            this.mDateLabel.Name = "mDateLabel";
            // 
            // mDateModified
            // 
            resources.ApplyResources(this.mDateModified, "mDateModified");
            this.mDateModified.Name = "mDateModified";
            // 
            // theDateCreatedPanel
            // 
            resources.ApplyResources(theDateCreatedPanel, "theDateCreatedPanel");
            theDateCreatedPanel.Controls.Add(this.mDateCreatedLabel, 0, 0);
            theDateCreatedPanel.Controls.Add(this.mDateCreated, 1, 0);
            theDateCreatedPanel.Name = "theDateCreatedPanel";
            // 
            // mDateCreatedLabel
            // 
            resources.ApplyResources(this.mDateCreatedLabel, "mDateCreatedLabel");
            this.mDateCreatedLabel.Name = "mDateCreatedLabel";
            // 
            // mDateCreated
            // 
            resources.ApplyResources(this.mDateCreated, "mDateCreated");
            this.mDateCreated.Name = "mDateCreated";
            // 
            // mOuterLayout
            // 
            this.mOuterLayout.Controls.Add(theNamePanel);
            this.mOuterLayout.Controls.Add(theDisplayPanel);
            this.mOuterLayout.Controls.Add(thePositionPanel);
            this.mOuterLayout.Controls.Add(theElevationPanel);
            this.mOuterLayout.Controls.Add(this.mDepthPanel);
            this.mOuterLayout.Controls.Add(theProximityPanel);
            this.mOuterLayout.Controls.Add(theTemperaturePanel);
            this.mOuterLayout.Controls.Add(theStreetPanel);
            this.mOuterLayout.Controls.Add(theCityPanel);
            this.mOuterLayout.Controls.Add(theStatePanel);
            this.mOuterLayout.Controls.Add(theZipPanel);
            this.mOuterLayout.Controls.Add(theCountryPanel);
            this.mOuterLayout.Controls.Add(thePhonePanel);
            this.mOuterLayout.Controls.Add(theDatePanel);
            this.mOuterLayout.Controls.Add(theDateCreatedPanel);
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // mDepthPanel
            // 
            resources.ApplyResources(this.mDepthPanel, "mDepthPanel");
            this.mDepthPanel.Controls.Add(this.mDepth, 1, 0);
            this.mDepthPanel.Controls.Add(theDepthLabel, 0, 0);
            this.mDepthPanel.Name = "mDepthPanel";
            // 
            // mDepth
            // 
            resources.ApplyResources(this.mDepth, "mDepth");
            this.mDepth.Name = "mDepth";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mOuterLayout);
            this.Name = "WaypointPropertiesTab_t";
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theDisplayPanel.ResumeLayout(false);
            thePositionPanel.ResumeLayout(false);
            thePositionPanel.PerformLayout();
            theElevationPanel.ResumeLayout(false);
            theElevationPanel.PerformLayout();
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
            theZipPanel.ResumeLayout(false);
            theZipPanel.PerformLayout();
            theCountryPanel.ResumeLayout(false);
            theCountryPanel.PerformLayout();
            thePhonePanel.ResumeLayout(false);
            thePhonePanel.PerformLayout();
            theDatePanel.ResumeLayout(false);
            theDateCreatedPanel.ResumeLayout(false);
            this.mOuterLayout.ResumeLayout(false);
            this.mDepthPanel.ResumeLayout(false);
            this.mDepthPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// These overrides give the base class this tab's own combo, text boxes, labels, tooltip,
        /// layout and component container.
        /// </summary>
        protected override ComboBox DisplayMode
        {
            get { return mDisplayMode; }
        }


        protected override WaypointTag_t Waypoint
        {
            get { return mWaypoint; }
            // The only place mWaypoint is assigned.
            set { mWaypoint = value; }
        }


        protected override WaypointSymbolCombo_t Symbol
        {
            get { return mSymbol; }
        }


        protected override TextBox NameText
        {
            get { return mNameText; }
        }


        protected override IContainer Components
        {
            get { return components; }
        }


        protected override TextBox Position
        {
            get { return mPosition; }
        }

        protected override ToolTip ToolTip
        {
            get { return mToolTip; }
        }

        protected override FlowLayoutPanel OuterLayout
        {
            get { return mOuterLayout; }
        }


        protected override Label DateModified
        {
            get { return mDateModified; }
        }


        protected override Label DateCreated
        {
            get { return mDateCreated; }
        }


        /// <summary>
        /// Each tooltip names the unit currently chosen in the unit settings: the abbreviation for
        /// the distance, elevation, depth or temperature unit replaces {0} in a resource string.
        /// </summary>
        private unsafe void SetToolTipText()
        {
            this.mToolTip.SetToolTip(
                mProximity, string.Format(Module1.GetResManager2().GetString("Proximity of this waypoint in {0}"), Module1.GetUnitsAbbreviation(Module1.GetDistanceUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(
                mElevation, string.Format(Module1.GetResManager2().GetString("Elevation of this waypoint in {0}"), Module1.GetUnitsAbbreviation(Module1.GetElevationUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(
                mDepth, string.Format(Module1.GetResManager2().GetString("Depth of this waypoint in {0}"), Module1.GetUnitsAbbreviation(Module1.GetDepthUnits(Module1.GetUnitsSettings()))));
            this.mToolTip.SetToolTip(
                mTemperature, string.Format(Module1.GetResManager2().GetString("Temperature in {0}"), Module1.GetUnitsAbbreviation(Module1.GetTemperatureUnits(Module1.GetUnitsSettings()))));

        }

        /// <summary>
        /// Runs on UnitsUpdated. The tooltips are rebuilt with the new abbreviations, and the four
        /// measured boxes have their bindings re-read through Module1 so their text is formatted
        /// again; the address boxes carry no unit and are left as they are.
        /// </summary>
        private void HandleUnitsUpdated()
        {
            SetToolTipText();
            Module1.ReadDataBindings(mTemperature);
            Module1.ReadDataBindings(mElevation);
            Module1.ReadDataBindings(mDepth);
            Module1.ReadDataBindings(mProximity);
        }
    }
}
