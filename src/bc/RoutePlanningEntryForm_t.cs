/*
 * Shows a modal dialog for editing one route planning leg, with layover, fuel and speed choices,
 * between a "from" and a "to" waypoint. The constructor stores the controller and both waypoints,
 * builds the layout, sets culture date formats and numeric limits in SetupControls, and then calls
 * MoveDataToControls. The radio button handlers keep each numeric box enabled only while its own
 * option is checked. A change to a date picker checks the radio button beside it. The OK button
 * closes the dialog only when UpdateWaypointData reports success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace bc
{
    /// <summary>The entry dialog for route planning
    /// </summary>
    internal partial class RoutePlanningEntryForm_t : BaseAppForm_t
    {
        #region Constructors
        /// <summary>This constructor lays out and populates the entry controls
        /// </summary>
        /// <param name="aOwner">The owner form</param>
        /// <param name="aController">The route planning controller</param>
        /// <param name="aRoutePlanningWaypointFrom">Route planning waypoint for the link origin</param>
        /// <param name="aRoutePlanningWaypointTo">Route planning waypoint for the link destination</param>
        public RoutePlanningEntryForm_t(Form aOwner, MarineRoutePlanningController_t aController, RoutePlanningWaypoint_t aRoutePlanningWaypointFrom, RoutePlanningWaypoint_t aRoutePlanningWaypointTo)
            : base(aOwner)
        {
            // Store the input parameters
            mController = aController;
            mRoutePlanningWaypointFrom = aRoutePlanningWaypointFrom;
            mRoutePlanningWaypointTo = aRoutePlanningWaypointTo;

            // variable to ensure we Dispose properly
            bool success = false;
            // If InitializeComponent, SetupControls or MoveDataToControls throws, the success flag
            // is still false, so the partly built form and its component container are disposed
            // before the exception propagates.
            try
            {
                // Finish loading screen components
                this.InitializeComponent();

                // Do initial setting up of controls
                SetupControls();

                // Move data to the controls
                MoveDataToControls();

                // success
                success = true;
            }
            finally
            {
                // If we didn't succeed, then dispose of the form
                if (!success)
                    base.Dispose(true);
            }
        }
        #endregion

        #region private variables
        private RadioButton mFuelNoChangesRadioButton;
        private RadioButton mFuelOnBoardRadioButton;
        private RadioButton mFuelFullTankRadioButton;
        private Label mFuelUnits;
        private RadioButton mLayoverNoneRadioButton;
        private RadioButton mLayoverDurationRadioButton;
        private RadioButton mLayoverDepartTimeRadioButton;
        /// <summary>
        /// A DateTimePicker, despite the name, shown in up-down style; changing its value checks
        /// mLayoverDurationRadioButton.
        /// </summary>
        private DateTimePicker mLayoverDurationTextBox;
        private DateTimePicker mDepartureTimeTextBox;
        private Label theOnLabel;
        private Label mSpeedUnits;
        private GroupBox mWaypointNameGroupBox;
        private TableLayoutPanel mLegHeadingPanel;
        private Label mLegFromName;
        private Label mWaypointName;
        private Label mLegToName;
        private Button mOkButton;
        private Button mCancelButton;
        /// <summary>
        /// Container that owns mToolTip; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Label mFullTankDescription;
        private GroupBox mLayoverGroupBox;
        private RadioButton mBoatSpeedRadioButton;
        private RadioButton mOtherSpeedRadioButton;
        private Label mBoatSpeedDescription;
        private GroupBox mSpeedGroupBox;
        /// <summary>
        /// Editable only while mOtherSpeedRadioButton is checked; HandleSpeedSelectionChanged sets
        /// this.
        /// </summary>
        private Native.NumericTextBox_t mSpeedTextBox;
        /// <summary>
        /// Editable only while mFuelOnBoardRadioButton is checked; HandleFuelSelectionChanged sets
        /// this.
        /// </summary>
        private Native.NumericTextBox_t mFuelOnBoardTextBox;
        private System.Windows.Forms.ToolTip mToolTip;
        private MarineRoutePlanningController_t mController;
        private RoutePlanningWaypoint_t mRoutePlanningWaypointFrom;
        private RoutePlanningWaypoint_t mRoutePlanningWaypointTo;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoutePlanningEntryForm_t));
            System.Windows.Forms.TableLayoutPanel theLayoverTablePanel;
            this.mLayoverNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.mDepartureTimeTextBox = new System.Windows.Forms.DateTimePicker();
            this.mLayoverDepartTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.mLayoverDurationTextBox = new System.Windows.Forms.DateTimePicker();
            this.mLayoverDurationRadioButton = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.FlowLayoutPanel theMainLayoutPanel;
            this.mWaypointNameGroupBox = new System.Windows.Forms.GroupBox();
            this.mWaypointName = new System.Windows.Forms.Label();
            this.mLegHeadingPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.GroupBox theLegFromGroupBox;
            this.mLegFromName = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox theLegToGroupBox;
            this.mLegToName = new System.Windows.Forms.Label();
            this.mLayoverGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox theFuelGroupBox;
            this.mFuelNoChangesRadioButton = new System.Windows.Forms.RadioButton();
            this.mFuelFullTankRadioButton = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.FlowLayoutPanel theOtherQuantityPanel;
            this.mFuelOnBoardTextBox = new Native.NumericTextBox_t();
            this.mFuelUnits = new System.Windows.Forms.Label();
            this.mFuelOnBoardRadioButton = new System.Windows.Forms.RadioButton();
            this.mFullTankDescription = new System.Windows.Forms.Label();
            this.mSpeedGroupBox = new System.Windows.Forms.GroupBox();
            this.mBoatSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.mOtherSpeedRadioButton = new System.Windows.Forms.RadioButton();
            this.mSpeedTextBox = new Native.NumericTextBox_t();
            this.mSpeedUnits = new System.Windows.Forms.Label();
            this.mBoatSpeedDescription = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel theButtonsLayoutPanel;
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theLayoverTablePanel = new System.Windows.Forms.TableLayoutPanel();
            theMainLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            theLegFromGroupBox = new System.Windows.Forms.GroupBox();
            theLegToGroupBox = new System.Windows.Forms.GroupBox();
            theFuelGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TableLayoutPanel theFuelTablePanel;
            theFuelTablePanel = new System.Windows.Forms.TableLayoutPanel();
            theOtherQuantityPanel = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theSpeedTablePanel;
            System.Windows.Forms.FlowLayoutPanel theOtherSpeedFlowLayoutPanel;
            System.Windows.Forms.TableLayoutPanel theSpeedLayoutPanel;
            System.Windows.Forms.FlowLayoutPanel theSpeedFlowLayoutPanel;
            theSpeedTablePanel = new System.Windows.Forms.TableLayoutPanel();
            theOtherSpeedFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            theSpeedLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theSpeedFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            theButtonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theLayoverTablePanel.SuspendLayout();
            theMainLayoutPanel.SuspendLayout();
            this.mWaypointNameGroupBox.SuspendLayout();
            this.mLegHeadingPanel.SuspendLayout();
            theLegFromGroupBox.SuspendLayout();
            theLegToGroupBox.SuspendLayout();
            this.mLayoverGroupBox.SuspendLayout();
            theFuelGroupBox.SuspendLayout();
            theFuelTablePanel.SuspendLayout();
            theOtherQuantityPanel.SuspendLayout();
            this.mSpeedGroupBox.SuspendLayout();
            theSpeedTablePanel.SuspendLayout();
            theOtherSpeedFlowLayoutPanel.SuspendLayout();
            theSpeedLayoutPanel.SuspendLayout();
            theButtonsLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theLayoverTablePanel
            // 
            resources.ApplyResources(theLayoverTablePanel, "theLayoverTablePanel");
            theLayoverTablePanel.Controls.Add(this.mLayoverNoneRadioButton, 0, 0);
            theLayoverTablePanel.Controls.Add(this.mDepartureTimeTextBox, 1, 2);
            theLayoverTablePanel.Controls.Add(this.mLayoverDepartTimeRadioButton, 0, 2);
            theLayoverTablePanel.Controls.Add(this.mLayoverDurationTextBox, 1, 1);
            theLayoverTablePanel.Controls.Add(this.mLayoverDurationRadioButton, 0, 1);
            theLayoverTablePanel.Name = "theLayoverTablePanel";
            // 
            // mLayoverNoneRadioButton
            // 
            resources.ApplyResources(this.mLayoverNoneRadioButton, "mLayoverNoneRadioButton");
            this.mLayoverNoneRadioButton.Name = "mLayoverNoneRadioButton";
            this.mLayoverNoneRadioButton.TabStop = true;
            this.mLayoverNoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // mDepartureTimeTextBox
            // 
            resources.ApplyResources(this.mDepartureTimeTextBox, "mDepartureTimeTextBox");
            this.mDepartureTimeTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mDepartureTimeTextBox.MaxDate = new System.DateTime(2038, 1, 1, 0, 0, 0, 0);
            this.mDepartureTimeTextBox.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.mDepartureTimeTextBox.Name = "mDepartureTimeTextBox";
            this.mDepartureTimeTextBox.ValueChanged += new System.EventHandler(this.HandleDepartTimeValueChanged);
            // 
            // mLayoverDepartTimeRadioButton
            // 
            resources.ApplyResources(this.mLayoverDepartTimeRadioButton, "mLayoverDepartTimeRadioButton");
            this.mLayoverDepartTimeRadioButton.Name = "mLayoverDepartTimeRadioButton";
            this.mLayoverDepartTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // mLayoverDurationTextBox
            // 
            resources.ApplyResources(this.mLayoverDurationTextBox, "mLayoverDurationTextBox");
            this.mLayoverDurationTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mLayoverDurationTextBox.MaxDate = new System.DateTime(2038, 1, 1, 0, 0, 0, 0);
            this.mLayoverDurationTextBox.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.mLayoverDurationTextBox.Name = "mLayoverDurationTextBox";
            this.mLayoverDurationTextBox.ShowUpDown = true;
            this.mLayoverDurationTextBox.Value = new System.DateTime(2009, 7, 1, 0, 0, 0, 0);
            this.mLayoverDurationTextBox.ValueChanged += new System.EventHandler(this.HandleLayoverDurationValueChanged);
            // 
            // mLayoverDurationRadioButton
            // 
            resources.ApplyResources(this.mLayoverDurationRadioButton, "mLayoverDurationRadioButton");
            this.mLayoverDurationRadioButton.Name = "mLayoverDurationRadioButton";
            this.mLayoverDurationRadioButton.UseVisualStyleBackColor = true;
            // 
            // theMainLayoutPanel
            // 
            resources.ApplyResources(theMainLayoutPanel, "theMainLayoutPanel");
            theMainLayoutPanel.Controls.Add(this.mWaypointNameGroupBox);
            theMainLayoutPanel.Controls.Add(this.mLegHeadingPanel);
            theMainLayoutPanel.Controls.Add(this.mLayoverGroupBox);
            theMainLayoutPanel.Controls.Add(theFuelGroupBox);
            theMainLayoutPanel.Controls.Add(this.mSpeedGroupBox);
            theMainLayoutPanel.Controls.Add(theButtonsLayoutPanel);
            theMainLayoutPanel.Name = "theMainLayoutPanel";
            // 
            // mWaypointNameGroupBox
            // 
            resources.ApplyResources(this.mWaypointNameGroupBox, "mWaypointNameGroupBox");
            this.mWaypointNameGroupBox.Controls.Add(this.mWaypointName);
            this.mWaypointNameGroupBox.Name = "mWaypointNameGroupBox";
            this.mWaypointNameGroupBox.TabStop = false;
            // 
            // mWaypointName
            // 
            resources.ApplyResources(this.mWaypointName, "mWaypointName");
            this.mWaypointName.AutoEllipsis = true;
            this.mWaypointName.BackColor = System.Drawing.SystemColors.Control;
            this.mWaypointName.MinimumSize = new System.Drawing.Size(120, 0);
            this.mWaypointName.Name = "mWaypointName";
            // 
            // mLegHeadingPanel
            // 
            resources.ApplyResources(this.mLegHeadingPanel, "mLegHeadingPanel");
            this.mLegHeadingPanel.Controls.Add(theLegFromGroupBox, 1, 0);
            this.mLegHeadingPanel.Controls.Add(theLegToGroupBox, 1, 1);
            this.mLegHeadingPanel.Name = "mLegHeadingPanel";
            // 
            // theLegFromGroupBox
            // 
            resources.ApplyResources(theLegFromGroupBox, "theLegFromGroupBox");
            theLegFromGroupBox.Controls.Add(this.mLegFromName);
            theLegFromGroupBox.Name = "theLegFromGroupBox";
            theLegFromGroupBox.TabStop = false;
            // 
            // mLegFromName
            // 
            resources.ApplyResources(this.mLegFromName, "mLegFromName");
            this.mLegFromName.AutoEllipsis = true;
            this.mLegFromName.BackColor = System.Drawing.SystemColors.Control;
            this.mLegFromName.MinimumSize = new System.Drawing.Size(120, 0);
            this.mLegFromName.Name = "mLegFromName";
            // 
            // theLegToGroupBox
            // 
            resources.ApplyResources(theLegToGroupBox, "theLegToGroupBox");
            theLegToGroupBox.Controls.Add(this.mLegToName);
            theLegToGroupBox.Name = "theLegToGroupBox";
            theLegToGroupBox.TabStop = false;
            // 
            // mLegToName
            // 
            resources.ApplyResources(this.mLegToName, "mLegToName");
            this.mLegToName.AutoEllipsis = true;
            this.mLegToName.BackColor = System.Drawing.SystemColors.Control;
            this.mLegToName.MinimumSize = new System.Drawing.Size(120, 0);
            this.mLegToName.Name = "mLegToName";
            // 
            // mLayoverGroupBox
            // 
            resources.ApplyResources(this.mLayoverGroupBox, "mLayoverGroupBox");
            this.mLayoverGroupBox.Controls.Add(theLayoverTablePanel);
            this.mLayoverGroupBox.Name = "mLayoverGroupBox";
            this.mLayoverGroupBox.TabStop = false;
            // 
            // theFuelGroupBox
            // 
            resources.ApplyResources(theFuelGroupBox, "theFuelGroupBox");
            theFuelGroupBox.Controls.Add(theFuelTablePanel);
            theFuelGroupBox.Name = "theFuelGroupBox";
            theFuelGroupBox.TabStop = false;
            // 
            // theFuelTablePanel
            // 
            resources.ApplyResources(theFuelTablePanel, "theFuelTablePanel");
            theFuelTablePanel.Controls.Add(this.mFuelNoChangesRadioButton, 0, 0);
            theFuelTablePanel.Controls.Add(this.mFuelFullTankRadioButton, 0, 1);
            theFuelTablePanel.Controls.Add(theOtherQuantityPanel, 1, 2);
            theFuelTablePanel.Controls.Add(this.mFuelOnBoardRadioButton, 0, 2);
            theFuelTablePanel.Controls.Add(this.mFullTankDescription, 1, 1);
            theFuelTablePanel.Name = "theFuelTablePanel";
            // 
            // mFuelNoChangesRadioButton
            // 
            resources.ApplyResources(this.mFuelNoChangesRadioButton, "mFuelNoChangesRadioButton");
            this.mFuelNoChangesRadioButton.CausesValidation = false;
            this.mFuelNoChangesRadioButton.Name = "mFuelNoChangesRadioButton";
            this.mFuelNoChangesRadioButton.TabStop = true;
            this.mFuelNoChangesRadioButton.UseVisualStyleBackColor = true;
            this.mFuelNoChangesRadioButton.Click += new System.EventHandler(this.HandleFuelSelectionChanged);
            // 
            // mFuelFullTankRadioButton
            // 
            resources.ApplyResources(this.mFuelFullTankRadioButton, "mFuelFullTankRadioButton");
            this.mFuelFullTankRadioButton.CausesValidation = false;
            this.mFuelFullTankRadioButton.Name = "mFuelFullTankRadioButton";
            this.mFuelFullTankRadioButton.TabStop = true;
            this.mFuelFullTankRadioButton.UseVisualStyleBackColor = true;
            this.mFuelFullTankRadioButton.Click += new System.EventHandler(this.HandleFuelSelectionChanged);
            // 
            // theOtherQuantityPanel
            // 
            resources.ApplyResources(theOtherQuantityPanel, "theOtherQuantityPanel");
            theOtherQuantityPanel.Controls.Add(this.mFuelOnBoardTextBox);
            theOtherQuantityPanel.Controls.Add(this.mFuelUnits);
            theOtherQuantityPanel.Name = "theOtherQuantityPanel";
            // 
            // mFuelOnBoardTextBox
            // 
            resources.ApplyResources(this.mFuelOnBoardTextBox, "mFuelOnBoardTextBox");
            this.mFuelOnBoardTextBox.Name = "mFuelOnBoardTextBox";
            // 
            // mFuelUnits
            // 
            resources.ApplyResources(this.mFuelUnits, "mFuelUnits");
            this.mFuelUnits.Name = "mFuelUnits";
            // 
            // mFuelOnBoardRadioButton
            // 
            resources.ApplyResources(this.mFuelOnBoardRadioButton, "mFuelOnBoardRadioButton");
            this.mFuelOnBoardRadioButton.CausesValidation = false;
            this.mFuelOnBoardRadioButton.Name = "mFuelOnBoardRadioButton";
            this.mFuelOnBoardRadioButton.UseVisualStyleBackColor = true;
            this.mFuelOnBoardRadioButton.Click += new System.EventHandler(this.HandleFuelSelectionChanged);
            // 
            // mFullTankDescription
            // 
            resources.ApplyResources(this.mFullTankDescription, "mFullTankDescription");
            this.mFullTankDescription.Name = "mFullTankDescription";
            // 
            // mSpeedGroupBox
            // 
            resources.ApplyResources(this.mSpeedGroupBox, "mSpeedGroupBox");
            this.mSpeedGroupBox.Controls.Add(theSpeedTablePanel);
            this.mSpeedGroupBox.Controls.Add(theSpeedLayoutPanel);
            this.mSpeedGroupBox.Name = "mSpeedGroupBox";
            this.mSpeedGroupBox.TabStop = false;
            // 
            // theSpeedTablePanel
            // 
            resources.ApplyResources(theSpeedTablePanel, "theSpeedTablePanel");
            theSpeedTablePanel.Controls.Add(this.mBoatSpeedRadioButton, 0, 0);
            theSpeedTablePanel.Controls.Add(this.mOtherSpeedRadioButton, 0, 1);
            theSpeedTablePanel.Controls.Add(theOtherSpeedFlowLayoutPanel, 1, 1);
            theSpeedTablePanel.Controls.Add(this.mBoatSpeedDescription, 1, 0);
            theSpeedTablePanel.Name = "theSpeedTablePanel";
            // 
            // mBoatSpeedRadioButton
            // 
            resources.ApplyResources(this.mBoatSpeedRadioButton, "mBoatSpeedRadioButton");
            this.mBoatSpeedRadioButton.CausesValidation = false;
            this.mBoatSpeedRadioButton.Name = "mBoatSpeedRadioButton";
            this.mBoatSpeedRadioButton.TabStop = true;
            this.mBoatSpeedRadioButton.UseVisualStyleBackColor = true;
            this.mBoatSpeedRadioButton.Click += new System.EventHandler(this.HandleSpeedSelectionChanged);
            // 
            // mOtherSpeedRadioButton
            // 
            resources.ApplyResources(this.mOtherSpeedRadioButton, "mOtherSpeedRadioButton");
            this.mOtherSpeedRadioButton.CausesValidation = false;
            this.mOtherSpeedRadioButton.Name = "mOtherSpeedRadioButton";
            this.mOtherSpeedRadioButton.UseVisualStyleBackColor = true;
            this.mOtherSpeedRadioButton.Click += new System.EventHandler(this.HandleSpeedSelectionChanged);
            // 
            // theOtherSpeedFlowLayoutPanel
            // 
            resources.ApplyResources(theOtherSpeedFlowLayoutPanel, "theOtherSpeedFlowLayoutPanel");
            theOtherSpeedFlowLayoutPanel.Controls.Add(this.mSpeedTextBox);
            theOtherSpeedFlowLayoutPanel.Controls.Add(this.mSpeedUnits);
            theOtherSpeedFlowLayoutPanel.Name = "theOtherSpeedFlowLayoutPanel";
            // 
            // mSpeedTextBox
            // 
            resources.ApplyResources(this.mSpeedTextBox, "mSpeedTextBox");
            this.mSpeedTextBox.Name = "mSpeedTextBox";
            // 
            // mSpeedUnits
            // 
            resources.ApplyResources(this.mSpeedUnits, "mSpeedUnits");
            this.mSpeedUnits.Name = "mSpeedUnits";
            // 
            // mBoatSpeedDescription
            // 
            resources.ApplyResources(this.mBoatSpeedDescription, "mBoatSpeedDescription");
            this.mBoatSpeedDescription.Name = "mBoatSpeedDescription";
            // 
            // theSpeedLayoutPanel
            // 
            resources.ApplyResources(theSpeedLayoutPanel, "theSpeedLayoutPanel");
            theSpeedLayoutPanel.Controls.Add(theSpeedFlowLayoutPanel, 0, 0);
            theSpeedLayoutPanel.Name = "theSpeedLayoutPanel";
            // 
            // theSpeedFlowLayoutPanel
            // 
            resources.ApplyResources(theSpeedFlowLayoutPanel, "theSpeedFlowLayoutPanel");
            theSpeedFlowLayoutPanel.Name = "theSpeedFlowLayoutPanel";
            // 
            // theButtonsLayoutPanel
            // 
            resources.ApplyResources(theButtonsLayoutPanel, "theButtonsLayoutPanel");
            theButtonsLayoutPanel.CausesValidation = false;
            theButtonsLayoutPanel.Controls.Add(this.mOkButton, 0, 0);
            theButtonsLayoutPanel.Controls.Add(this.mCancelButton, 1, 0);
            theButtonsLayoutPanel.Name = "theButtonsLayoutPanel";
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.HandleOkButtonClicked);
            // 
            // mCancelButton
            // 
            this.mCancelButton.CausesValidation = false;
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // RoutePlanningEntryForm_t
            // 
            this.AcceptButton = this.mOkButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(theMainLayoutPanel);
            this.Name = "RoutePlanningEntryForm_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            theLayoverTablePanel.ResumeLayout(false);
            theLayoverTablePanel.PerformLayout();
            theMainLayoutPanel.ResumeLayout(false);
            theMainLayoutPanel.PerformLayout();
            this.mWaypointNameGroupBox.ResumeLayout(false);
            this.mWaypointNameGroupBox.PerformLayout();
            this.mLegHeadingPanel.ResumeLayout(false);
            this.mLegHeadingPanel.PerformLayout();
            theLegFromGroupBox.ResumeLayout(false);
            theLegFromGroupBox.PerformLayout();
            theLegToGroupBox.ResumeLayout(false);
            theLegToGroupBox.PerformLayout();
            this.mLayoverGroupBox.ResumeLayout(false);
            this.mLayoverGroupBox.PerformLayout();
            theFuelGroupBox.ResumeLayout(false);
            theFuelGroupBox.PerformLayout();
            theFuelTablePanel.ResumeLayout(false);
            theFuelTablePanel.PerformLayout();
            theOtherQuantityPanel.ResumeLayout(false);
            theOtherQuantityPanel.PerformLayout();
            this.mSpeedGroupBox.ResumeLayout(false);
            this.mSpeedGroupBox.PerformLayout();
            theSpeedTablePanel.ResumeLayout(false);
            theSpeedTablePanel.PerformLayout();
            theOtherSpeedFlowLayoutPanel.ResumeLayout(false);
            theOtherSpeedFlowLayoutPanel.PerformLayout();
            theSpeedLayoutPanel.ResumeLayout(false);
            theSpeedLayoutPanel.PerformLayout();
            theButtonsLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region Private worker functions
        /// <summary>Configure controls after initializing the component
        /// </summary>
        private void SetupControls()
        {
            // Cache current culture values
            System.Globalization.DateTimeFormatInfo formatInfo = System.Globalization.DateTimeFormatInfo.CurrentInfo;

            // Configure visible date time formatting
            this.mDepartureTimeTextBox.Format = DateTimePickerFormat.Custom;
            // Joins the current culture's short date and short time patterns with a space, so the
            // picker shows both a date and a time, for example "M/d/yyyy h:mm tt" under en-US.
            this.mDepartureTimeTextBox.CustomFormat = formatInfo.ShortDatePattern + " " + formatInfo.ShortTimePattern;

            // Configure other controls that require more than just a constructor
            mSpeedTextBox.DecimalPlaces = 1;
            // Speed is limited to the DataBindingConverter_t boat speed constants, with one
            // decimal place.
            mSpeedTextBox.Maximum = new decimal(DataBindingConverter_t.mcBoatMaxSpeed);
            mSpeedTextBox.Minimum = new decimal(DataBindingConverter_t.mcBoatMinSpeed);
            // Both numeric boxes share the form's single tooltip instance.
            mSpeedTextBox.ToolTip = mToolTip;

            mFuelOnBoardTextBox.DecimalPlaces = 1;
            // Fuel quantity is bounded by the liquid volume constants from DataBindingConverter_t.
            mFuelOnBoardTextBox.Maximum = new decimal(DataBindingConverter_t.mcMaxLiquidVolume);
            mFuelOnBoardTextBox.Minimum = new decimal(DataBindingConverter_t.mcMinLiquidVolume);
            mFuelOnBoardTextBox.ToolTip = mToolTip;
        }

        /// <summary>
        /// DialogResult is set only when UpdateWaypointData returns true, so bad input keeps the
        /// dialog open. Cancel needs no handler because its button already carries
        /// DialogResult.Cancel.
        /// </summary>
        private void HandleOkButtonClicked(object sender, EventArgs e)
        {
            // Do not proceed unless data is clean
            if (UpdateWaypointData())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shared by the Click events of all three fuel radio buttons. RadioButton updates Checked
        /// before it raises Click, so the state read here is already current.
        /// </summary>
        private void HandleFuelSelectionChanged(object sender, EventArgs e)
        {
            mFuelOnBoardTextBox.Enabled = mFuelOnBoardRadioButton.Checked;
            if (mFuelOnBoardRadioButton.Checked)
            {
                // Previous value in this case is the default or last good value
                decimal value = mFuelOnBoardTextBox.Value;

                // Forcing the value to be the same will refresh the display and make sure the bubble prompt is gone
                mFuelOnBoardTextBox.Value = value;
            }

            // If this button isn't checked, then clearing the text reduces visual clutter
            if (!mFuelOnBoardRadioButton.Checked)
                mFuelOnBoardTextBox.Text = string.Empty;
        }

        /// <summary>
        /// ValueChanged fires for any change of value, including one made in code, so setting this
        /// picker also selects the duration option.
        /// </summary>
        private void HandleLayoverDurationValueChanged(object sender, EventArgs e)
        {
            // Radio button controlled by user, so validate only when the user is happy with the data
            mLayoverDurationRadioButton.Checked = true;
        }


        /// <summary>
        /// Any new departure time selects the depart-time layover option, so the user need not
        /// check it separately.
        /// </summary>
        private void HandleDepartTimeValueChanged(object sender, EventArgs e)
        {
            // Radio button controlled by user, so validate only when the user is happy with the data
            mLayoverDepartTimeRadioButton.Checked = true;
        }

        /// <summary>
        /// Same pattern as the fuel handler: enable the box for "other speed", otherwise blank its
        /// text.
        /// </summary>
        private void HandleSpeedSelectionChanged(object sender, EventArgs e)
        {
            mSpeedTextBox.Enabled = mOtherSpeedRadioButton.Checked;
            if (mOtherSpeedRadioButton.Checked)
            {
                // Previous value in this case is the default or last good value
                decimal value = mSpeedTextBox.Value;

                // Forcing the value to be the same will refresh the display and make sure the bubble prompt is gone
                mSpeedTextBox.Value = value;
            }
            else
                mSpeedTextBox.Text = string.Empty;
        }
        #endregion

        #region Standard Disposal pattern

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing, the component container (and with it the tooltip) is released first.
            // The finally block makes sure base disposal still runs if that throws. The finalizer
            // path passes only to the base.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(false);
        }

        #endregion
    }
}
