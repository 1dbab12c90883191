using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// A dialog for configuring the date and time used by Tides and Currents
    /// prediction calculations.
    /// </summary>
    /// <seealso cref="bc.TidePredictionTime_t"/>
    /// <seealso cref="TidePredictionTimeEventHandler_t"/>
    internal partial class TidePredictionTimeDialog_t :  BaseAppForm_t
    {
        /// <summary>
        /// Gets the current set timezone
        /// </summary>
        public TimeZoneInfo CustomTimeZone
        {
            get
            {
                TimeZoneInfo timezone = null;
                // Returns null when the list is missing, empty or has no selection.
                if ((this.mTimezoneComboBox != null) &&
                    (this.mTimezoneComboBox.SelectedIndex != -1) &&
                    (this.mTimezoneComboBox.SelectedItem != null))
                {
                    timezone = this.mTimezoneComboBox.SelectedItem as TimeZoneInfo;
                }
                return timezone;
            }
        }

        /// <summary>
        /// Initializes the form to reflect the state of the Tides and Currents configuration
        /// </summary>
        public void Initialize()
        {
            // Set title and dynamic strings
            this.Text = Module1.GetResManager().GetString("Tide and Current Prediction Time");
            this.mDateTimeGroupBox.Text = Module1.GetResManager().GetString("Date and Time");

            // Since we are displaying the time and date portion of the DateTime only, we don't
            // need to show the handle to display clock seconds if we are not displaying time seconds
            this.mAnalogClock.DisplayTimeSeconds = this.mDisplayTimeSeconds;

            // Update check box to the current value
            this.mUseCurrentDateTimeCheckBox.Checked = Module1.GetTidePredictionTimeInstance().UsingCurrentDateAndTime;

            // Initialize timezone controls
            this.mTimezoneGroupBox.Text = Module1.GetResManager().GetString("Timezone");

            this.mUseComputerTimezoneLabel.Text = Module1.GetResManager().GetString("Use Computer Timezone");
            this.mLocalTimezoneLabel.Text = TimeZoneInfo.Local.DisplayName;
            // Fills the list before the radio buttons are set, so the selection exists when the
            // timezone handlers run.
            this.InitializeTimezoneComboBox();

            this.mUseComputerTimezoneRadioButton.Checked = Module1.GetUserSettings().UseLocalTimeZone();
            // Exactly one of the two radio buttons is checked.
            this.mUseCustomTimezoneRadioButton.Checked = !this.mUseComputerTimezoneRadioButton.Checked;

            // Get the current time and update controls
            DateTime date = Module1.GetTidePredictionTimeInstance().LocalTime;
            // Runs last so the controls show the time in the timezone chosen above.
            this.UpdateDateAndTimeControls(date);
        }

        /// <summary>
        /// Default Constructor (for Designer support)
        /// </summary>
        protected TidePredictionTimeDialog_t()
        {
            // This constructor registers no handlers, so RemoveEventHandlers should not assume it
            // is paired with the owner constructor.
            this.mDisplayTimeSeconds = false;
            bool constructed = false;
            try
            {
                InitializeComponent();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Constructs a dialog box configured to handle prediction date and time
        /// </summary>
        public TidePredictionTimeDialog_t(Form aOwner)
            : base(aOwner)
        {
            this.mDisplayTimeSeconds = true;
            bool constructed = false;
            try
            {
                InitializeComponent();

                // Register for events on our controls
                this.mDatePicker.ValueChanged += new EventHandler(this.HandleDatePickerDateChanged);
                this.mTimePicker.ValueChanged += new EventHandler(this.HandleTimePickerTimeChanged);
                this.mMonthCalendar.DateChanged += new DateRangeEventHandler(this.HandleCalendarControlDateChanged);
                this.mUseCurrentDateTimeCheckBox.CheckedChanged += new EventHandler(this.HandleUseCurrentDateTimeCheckedChanged);

                this.mUseComputerTimezoneRadioButton.CheckedChanged += new EventHandler(this.HandleUITimeZoneChanged);
                this.mUseComputerTimezoneLabel.Click += new EventHandler(this.HandleUseComputerTimezoneLabelClick);
                this.mUseCustomTimezoneRadioButton.CheckedChanged += new EventHandler(this.HandleUITimeZoneChanged);
                this.mTimezoneComboBox.SelectedIndexChanged += new EventHandler(this.HandleTimezoneListSelectionChanged);

                // Register for events that can affect our UI
                Module1.GetTidePredictionTimeInstance().TimeChanged += new TidePredictionTimeEventHandler_t(this.HandleTidePredictionTimeChanged);
                Module1.GetTidePredictionTimeInstance().TimeZoneChanged += new TidePredictionTimeZoneEventHandler_t(this.HandleTidePredictionTimeZoneChanged);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Initializes the timezone combobox with the list of available system timezone values
        /// </summary>
        protected void InitializeTimezoneComboBox()
        {
            TimeZoneInfo timezone = null;

            System.Collections.Generic.IEnumerator<TimeZoneInfo> iter = null;

            TimeZoneInfo currentTimezone = Module1.GetUserSettings().CustomTimeZone();
            try
            {
                iter = TimeZoneInfo.GetSystemTimeZones().GetEnumerator();
                while (iter.MoveNext())
                {
                    timezone = iter.Current;

                    this.mTimezoneComboBox.Items.Add(timezone);

                    // Only the first matching zone is selected; later entries never replace it.
                    if (this.mTimezoneComboBox.SelectedItem == null)
                    {
                        // Assumes the stored custom timezone is not null; a null value throws
                        // here.
                        if (currentTimezone.Equals(timezone))
                        {
                            this.UpdateTimeZoneListSelection(timezone);
                        }
                    }
                }
            }
            finally
            {
                if (iter != null)
                    iter.Dispose();
            }
            // Falls back to the first zone when the stored one is not in the system list, so the
            // list never ends up without a selection while it has entries.
            if ((this.mTimezoneComboBox.SelectedIndex == -1) && (this.mTimezoneComboBox.Items.Count > 0))
                this.UpdateTimeZoneListSelection(this.mTimezoneComboBox.Items[0] as TimeZoneInfo);
        }
        
        /// <summary>
        /// Disposes of custom resources
        /// </summary>
        private void RemoveEventHandlers()
        {
            // Remove event handling delegates
            this.mDatePicker.ValueChanged -= new EventHandler(this.HandleDatePickerDateChanged);
            this.mTimePicker.ValueChanged -= new EventHandler(this.HandleTimePickerTimeChanged);
            this.mMonthCalendar.DateChanged -= new DateRangeEventHandler(this.HandleCalendarControlDateChanged);
            this.mUseCurrentDateTimeCheckBox.CheckedChanged -= new EventHandler(this.HandleUseCurrentDateTimeCheckedChanged);

            this.mUseComputerTimezoneRadioButton.CheckedChanged -= new EventHandler(this.HandleUITimeZoneChanged);
            this.mUseComputerTimezoneLabel.Click -= new EventHandler(this.HandleUseComputerTimezoneLabelClick);
            this.mUseCustomTimezoneRadioButton.CheckedChanged -= new EventHandler(this.HandleUITimeZoneChanged);
            this.mTimezoneComboBox.SelectedIndexChanged -= new EventHandler(this.HandleTimezoneListSelectionChanged);

            Module1.GetTidePredictionTimeInstance().TimeChanged -= new TidePredictionTimeEventHandler_t(this.HandleTidePredictionTimeChanged);
            Module1.GetTidePredictionTimeInstance().TimeZoneChanged -= new TidePredictionTimeZoneEventHandler_t(this.HandleTidePredictionTimeZoneChanged);

            if (this.components != null)
                this.components.Dispose();
        }

        /// <summary>
        /// Handles changes from the date picker control
        /// </summary>
        private void HandleDatePickerDateChanged(object sender, EventArgs e)
        {
            DateTime date = this.mDatePicker.Value;
            // Drops the time of day so that only the date part changes in the prediction time.
            date = date.Date;
            Module1.GetTidePredictionTimeInstance().SetLocalDate(date);
        }

        /// <summary>
        /// Handles change events from the calendar control
        /// </summary>
        private void HandleCalendarControlDateChanged(object sender, DateRangeEventArgs e)
        {
            // When the user policies a date from the calender, we are setting a start time
            // of 00:00:00 for the date selected by the calendar.  So, we need to take the time
            // of day portion of our current time, and apply it to the date selected from the calendar
            DateTime currentDateTime = Module1.GetTidePredictionTimeInstance().LocalTime;
            DateTime currentDate = currentDateTime.Date;

            DateTime newMonthCalDate = this.mMonthCalendar.SelectionStart;
            // Ignores events where the calendar day is unchanged, for example a re-fire for the
            // same selection.
            if (newMonthCalDate.Date != currentDate)
            {
                // The user's action counts as a request not to use current date and time
                this.UpdateUseCurrentDateTimeChecked(false);

                // Read again after the checkbox update, because stopping live mode may already
                // have moved the time.
                currentDateTime = Module1.GetTidePredictionTimeInstance().LocalTime;
                TimeSpan timeOfDay = currentDateTime.TimeOfDay;

                newMonthCalDate = this.mMonthCalendar.SelectionStart;
                DateTime newDate = Module1.ApplyTimeOfDay(newMonthCalDate.Date, timeOfDay);

                // Pushes the date back to the calendar without re-entering this handler, and
                // refreshes the bolded day.
                this.UpdateCalendarControl(newDate);

                DateTime datePortion = newDate.Date;
                Module1.GetTidePredictionTimeInstance().SetLocalDate(datePortion);
            }
        }

        /// <summary>
        /// Handles changes from the time picker control
        /// </summary>
        private void HandleTimePickerTimeChanged(object sender, EventArgs e)
        {
            // The user's action counts as a request not to use current date and time
            Module1.GetTidePredictionTimeInstance().StopTimer();
            this.mUseCurrentDateTimeCheckBox.Checked = false;

            DateTime timeValue = this.mTimePicker.Value;
            TimeSpan timeOfDay = timeValue.TimeOfDay;
            // Only the time of day is applied; the date stays as it is.
            Module1.GetTidePredictionTimeInstance().SetLocalTime(timeOfDay);
        }

        /// <summary>
        /// Handles change events from the "Use Current Date and Time" checkbox
        /// </summary>
        private void HandleUseCurrentDateTimeCheckedChanged(object sender, EventArgs e)
        {
            if (this.mUseCurrentDateTimeCheckBox.Checked)
            {
                Module1.GetTidePredictionTimeInstance().StartTimer();
            }
            else
            {
                Module1.GetTidePredictionTimeInstance().StopTimer();
            }
        }

        /// <summary>
        /// Handles change events from the "Use Computer Timezone" label
        /// </summary>
        private void HandleUseComputerTimezoneLabelClick(object sender, EventArgs e)
        {
            this.mUseComputerTimezoneRadioButton.Checked = true;
        }

        /// <summary>
        /// Handles change events from the two timezone radio buttons: the controls follow the
        /// button checked, and, as the combobox does, the preference is saved before the
        /// prediction time takes the zone (the computer's, or the one listed).
        /// </summary>
        private void HandleUITimeZoneChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            this.UpdateTimeZoneControlsFromUIEvent(button);
            if (button.Checked)
            {
                TimeZoneInfo listed = this.mTimezoneComboBox.SelectedItem as TimeZoneInfo;
                Module1.GetUserSettings().UpdateTimeZone(this.mUseComputerTimezoneRadioButton.Checked, listed);
                Module1.GetTidePredictionTimeInstance().Timezone = (this.mUseComputerTimezoneRadioButton.Checked || listed == null) ? TimeZoneInfo.Local : listed;
            }
        }

        /// <summary>
        /// Handles change events from the timezone combobox
        /// </summary>
        private void HandleTimezoneListSelectionChanged(object sender, EventArgs e)
        {
            TimeZoneInfo timezone = null;
            timezone = (System.TimeZoneInfo)this.mTimezoneComboBox.SelectedItem;

            // The preference is saved before the prediction time changes, because that change
            // raises TimeZoneChanged and refreshes these controls.
            Module1.GetUserSettings().UpdateTimeZone(this.mUseComputerTimezoneRadioButton.Checked, timezone);
            Module1.GetTidePredictionTimeInstance().Timezone = timezone;
        }

        /// <summary>
        /// Handles changes to tide and current prediction time
        /// </summary>
        private void HandleTidePredictionTimeChanged(bool aClockTicked)
        {
            // aClockTicked is ignored, so timer ticks and edits refresh the controls the same way.
            DateTime date = Module1.GetTidePredictionTimeInstance().LocalTime;
            this.UpdateDateAndTimeControls(date);
        }

        /// <summary>
        /// Handles changes to tide and current prediction timezone
        /// </summary>
        private void HandleTidePredictionTimeZoneChanged()
        {
            DateTime currentDate = Module1.GetTidePredictionTimeInstance().LocalTime;
            this.UpdateDateAndTimeControls(currentDate);
            // Dates are refreshed before the zone controls so that they show the time converted
            // for the new zone.
            this.UpdateTimeZoneControls(Module1.GetTidePredictionTimeInstance().Timezone);
        }

        /// <summary>
        /// Updates the controls to reflect the configured time
        /// </summary>
        private void UpdateDateAndTimeControls(DateTime aDateTime)
        {
            // Update the date display
            this.UpdateDatePicker(aDateTime);
            this.UpdateCalendarControl(aDateTime);

            // Update the time display
            this.UpdateUseCurrentDateTimeChecked(Module1.GetTidePredictionTimeInstance().UsingCurrentDateAndTime);
            this.UpdateTimePicker(aDateTime);
            this.UpdateAnalogClock(aDateTime);
        }

        /// <summary>
        /// Updates the date picker control to reflect the configured date
        /// </summary>
        private void UpdateDatePicker(DateTime aDateTime)
        {
            Native.Detach_t detacher = null;
            DateTime newDate = aDateTime.Date;
            DateTime currentValue = this.mDatePicker.Value;
            if (currentValue.Date != newDate)
            {
                // Update date picker control
                detacher = new Native.Detach_t(this.mDatePicker, "ValueChanged", new EventHandler(this.HandleDatePickerDateChanged));
                try
                {
                    this.mDatePicker.Value = aDateTime;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the calendar control to reflect the configured date
        /// </summary>
        private void UpdateCalendarControl(DateTime aDateTime)
        {
            Native.Detach_t detacher = null;
            DateTime newCalendarDate = aDateTime.Date;
            DateTime currentCalendarDate = this.mMonthCalendar.SelectionStart;
            if (currentCalendarDate.Date != newCalendarDate)
            {
                // Update calendar control
                detacher = new Native.Detach_t(this.mMonthCalendar, "DateChanged", new DateRangeEventHandler(this.HandleCalendarControlDateChanged));
                try
                {
                    this.mMonthCalendar.SelectionStart = aDateTime;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }

            // Make sure the date being displayed is bolded
            this.UpdateCalendarBoldedDate(aDateTime);
        }

        /// <summary>
        /// Updates the calendar bolded date being displayed on the calendar control
        /// </summary>
        private void UpdateCalendarBoldedDate(DateTime aDateTime)
        {
            if (!this.DateIsBolded(aDateTime))
            {
                // Clears every other bolded date first, so that only one date is bolded at a time.
                this.mMonthCalendar.RemoveAllBoldedDates();
                this.mMonthCalendar.AddBoldedDate(aDateTime);
                this.mMonthCalendar.UpdateBoldedDates();
            }
        }


        /// <summary>
        /// Determines if the specified date is already bolded on the Monthly calendar
        /// </summary>
        private bool DateIsBolded(DateTime aDateTime)
        {
            foreach (DateTime boldedDate in this.mMonthCalendar.BoldedDates)
            {
                if (boldedDate.Date == aDateTime.Date)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the time picker to reflect the configured date
        /// </summary>
        private void UpdateTimePicker(DateTime aDateTime)
        {
            Native.Detach_t detacher = null;
            TimeSpan newTime = aDateTime.TimeOfDay;
            DateTime currentTimeValue = this.mTimePicker.Value;
            // Compares only the time of day, so a date change alone leaves the time picker alone.
            if (currentTimeValue.TimeOfDay != newTime)
            {
                // Update time picker control
                detacher = new Native.Detach_t(this.mTimePicker, "ValueChanged", new EventHandler(this.HandleTimePickerTimeChanged));
                try
                {
                    this.mTimePicker.Value = aDateTime;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the analog clock to indicate the time of the date passed in
        /// </summary>
        private void UpdateAnalogClock(DateTime aDateTime)
        {
            // Skips the assignment when nothing changed, to avoid redrawing on every update.
            if (this.mAnalogClock.ClockTime != aDateTime)
                this.mAnalogClock.ClockTime = aDateTime;
        }

        /// <summary>
        /// Updates the "Use Current Date and Time" checkbox control to reflect our configured setting
        /// </summary>
        private void UpdateUseCurrentDateTimeChecked(bool aWillBeChecked)
        {
            Native.Detach_t detacher = null;
            if (this.mUseCurrentDateTimeCheckBox.Checked != aWillBeChecked)
            {
                // Update check box control
                detacher = new Native.Detach_t(this.mUseCurrentDateTimeCheckBox, "CheckedChanged", new EventHandler(this.HandleUseCurrentDateTimeCheckedChanged));
                try
                {
                    this.mUseCurrentDateTimeCheckBox.Checked = aWillBeChecked;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the timezone controls to reflect the specified timezone
        /// </summary>
        private void UpdateTimeZoneControls(TimeZoneInfo aTimezone)
        {
            // Timezone UI controls
            this.UpdateUseComputerTimeZoneChecked(aTimezone == TimeZoneInfo.Local);
            // Derived from the first radio button, so the two buttons never disagree.
            this.UpdateUseCustomTimeZoneChecked(!this.mUseComputerTimezoneRadioButton.Checked);
            this.mTimezoneComboBox.Enabled = this.mUseCustomTimezoneRadioButton.Checked;
            this.UpdateTimeZoneListSelection(aTimezone);
        }

        /// <summary>
        /// Updates the timezone controls to reflect a the timezone based on a UI event (not a configuration
        /// request).  This method is responsible for disabling controls when a UI event calls for it.
        /// </summary>
        private void UpdateTimeZoneControlsFromUIEvent(RadioButton aButton)
        {
            // Only the button being checked acts; the matching uncheck event of the other button
            // is ignored.
            if (aButton.Checked)
            {
                this.UpdateUseComputerTimeZoneChecked(aButton == this.mUseComputerTimezoneRadioButton);
                this.UpdateUseCustomTimeZoneChecked(aButton == this.mUseCustomTimezoneRadioButton);
                this.mTimezoneComboBox.Enabled = this.mUseCustomTimezoneRadioButton.Checked;
            }
        }

        /// <summary>
        /// Updates the "Use Computer Timezone" radio button to the requested value
        /// </summary>
        private void UpdateUseComputerTimeZoneChecked(bool aWillBeChecked)
        {
            Native.Detach_t detacher = null;
            if (this.mUseComputerTimezoneRadioButton.Checked != aWillBeChecked)
            {
                // Update radio button control
                detacher = new Native.Detach_t(this.mUseComputerTimezoneRadioButton, "CheckedChanged", new EventHandler(this.HandleUITimeZoneChanged));
                try
                {
                    this.mUseComputerTimezoneRadioButton.Checked = aWillBeChecked;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the "Use Custom Timezone" radio button to the requested value
        /// </summary>
        private void UpdateUseCustomTimeZoneChecked(bool aWillBeChecked)
        {
            Native.Detach_t detacher = null;
            if (this.mUseCustomTimezoneRadioButton.Checked != aWillBeChecked)
            {
                // Update radio button control
                detacher = new Native.Detach_t(this.mUseCustomTimezoneRadioButton, "CheckedChanged", new EventHandler(this.HandleUITimeZoneChanged));
                try
                {
                    this.mUseCustomTimezoneRadioButton.Checked = aWillBeChecked;
                }
                finally
                {
                    ((IDisposable)detacher).Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the combobox that lists the system timezones to reflect the specified timezone
        /// </summary>
        private void UpdateTimeZoneListSelection(TimeZoneInfo aTimezone)
        {
            IEnumerator iter = null;

            TimeZoneInfo timezone = null;
            object item = null;
            Native.Detach_t detacher = null;
            try
            {
                iter = this.mTimezoneComboBox.Items.GetEnumerator();
                while (iter.MoveNext())
                {
                    item = iter.Current;
                    timezone = item as TimeZoneInfo;
                    if (timezone != null)
                    {
                        // Matches by reference, so a zone that is equal but a different object is
                        // not selected and the current selection is left as it is.
                        if (timezone == aTimezone)
                        {
                            // Update combobox selection
                            detacher = new Native.Detach_t(this.mTimezoneComboBox, "SelectedIndexChanged", new EventHandler(this.HandleTimezoneListSelectionChanged));
                            try
                            {
                                this.mTimezoneComboBox.SelectedItem = item;
                            }
                            finally
                            {
                                ((IDisposable)detacher).Dispose();
                            }

                            // Stops at the first match; every entry is a distinct zone from the
                            // system list.
                            break;
                        }
                    }
                }
            }
            finally
            {
                IDisposable dispose = (iter as IDisposable);
                if (dispose != null)
                    dispose.Dispose();
            }
        }

        #region Windows Forms Designer Generated Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.TableLayoutPanel mMainTableLayout;
        private System.Windows.Forms.GroupBox mDateTimeGroupBox;
        private System.Windows.Forms.TableLayoutPanel mDateTimeControlTableLayout;
        private System.Windows.Forms.TableLayoutPanel mPredictionDateTableLayout;
        private Native.DateTimePicker_t mDatePicker;
        private System.Windows.Forms.MonthCalendar mMonthCalendar;
        private System.Windows.Forms.TableLayoutPanel mPredictionTimeTableLayout;
        private Native.DateTimePicker_t mTimePicker;
        private AnalogClockControl_t mAnalogClock;
        private System.Windows.Forms.CheckBox mUseCurrentDateTimeCheckBox;
        private System.Windows.Forms.GroupBox mTimezoneGroupBox;
        private System.Windows.Forms.TableLayoutPanel mTimezoneTableLayout;
        private System.Windows.Forms.RadioButton mUseComputerTimezoneRadioButton;
        private System.Windows.Forms.RadioButton mUseCustomTimezoneRadioButton;
        private System.Windows.Forms.Label mUseComputerTimezoneLabel;
        private System.Windows.Forms.Label mLocalTimezoneLabel;
        private System.Windows.Forms.ComboBox mTimezoneComboBox;

        /// <summary>
        /// This method is called by the Form constructor to initialize the contents of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TidePredictionTimeDialog_t));
            this.mMainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDateTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.mDateTimeControlTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mPredictionDateTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDatePicker = new Native.DateTimePicker_t();
            this.mPredictionTimeTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTimePicker = new Native.DateTimePicker_t();
            this.mMonthCalendar = new System.Windows.Forms.MonthCalendar();
            this.mAnalogClock = new bc.AnalogClockControl_t();
            this.mUseCurrentDateTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.mTimezoneGroupBox = new System.Windows.Forms.GroupBox();
            this.mTimezoneTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mUseComputerTimezoneRadioButton = new System.Windows.Forms.RadioButton();
            this.mUseComputerTimezoneLabel = new System.Windows.Forms.Label();
            this.mLocalTimezoneLabel = new System.Windows.Forms.Label();
            this.mUseCustomTimezoneRadioButton = new System.Windows.Forms.RadioButton();
            this.mTimezoneComboBox = new System.Windows.Forms.ComboBox();
            this.mMainTableLayout.SuspendLayout();
            this.mDateTimeGroupBox.SuspendLayout();
            this.mDateTimeControlTableLayout.SuspendLayout();
            this.mPredictionDateTableLayout.SuspendLayout();
            this.mPredictionTimeTableLayout.SuspendLayout();
            this.mTimezoneGroupBox.SuspendLayout();
            this.mTimezoneTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainTableLayout
            // 
            resources.ApplyResources(this.mMainTableLayout, "mMainTableLayout");
            this.mMainTableLayout.Controls.Add(this.mDateTimeGroupBox, 0, 0);
            this.mMainTableLayout.Controls.Add(this.mTimezoneGroupBox, 0, 1);
            this.mMainTableLayout.Name = "mMainTableLayout";
            // 
            // mDateTimeGroupBox
            // 
            resources.ApplyResources(this.mDateTimeGroupBox, "mDateTimeGroupBox");
            this.mDateTimeGroupBox.Controls.Add(this.mDateTimeControlTableLayout);
            this.mDateTimeGroupBox.Name = "mDateTimeGroupBox";
            this.mDateTimeGroupBox.TabStop = false;
            // 
            // mDateTimeControlTableLayout
            // 
            resources.ApplyResources(this.mDateTimeControlTableLayout, "mDateTimeControlTableLayout");
            this.mDateTimeControlTableLayout.Controls.Add(this.mPredictionDateTableLayout, 0, 0);
            this.mDateTimeControlTableLayout.Controls.Add(this.mPredictionTimeTableLayout, 2, 0);
            this.mDateTimeControlTableLayout.Controls.Add(this.mMonthCalendar, 0, 1);
            this.mDateTimeControlTableLayout.Controls.Add(this.mAnalogClock, 2, 1);
            this.mDateTimeControlTableLayout.Controls.Add(this.mUseCurrentDateTimeCheckBox, 0, 2);
            this.mDateTimeControlTableLayout.Name = "mDateTimeControlTableLayout";
            // 
            // mPredictionDateTableLayout
            // 
            resources.ApplyResources(this.mPredictionDateTableLayout, "mPredictionDateTableLayout");
            this.mPredictionDateTableLayout.Controls.Add(this.mDatePicker, 1, 0);
            this.mPredictionDateTableLayout.Name = "mPredictionDateTableLayout";
            // 
            // mDatePicker
            // 
            this.mDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.mDatePicker, "mDatePicker");
            this.mDatePicker.Name = "mDatePicker";
            this.mDatePicker.ShowUpDown = true;
            // 
            // mPredictionTimeTableLayout
            // 
            resources.ApplyResources(this.mPredictionTimeTableLayout, "mPredictionTimeTableLayout");
            this.mPredictionTimeTableLayout.Controls.Add(this.mTimePicker, 1, 0);
            this.mPredictionTimeTableLayout.Name = "mPredictionTimeTableLayout";
            // 
            // mTimePicker
            // 
            this.mTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.mTimePicker, "mTimePicker");
            this.mTimePicker.Name = "mTimePicker";
            this.mTimePicker.ShowUpDown = true;
            // 
            // mMonthCalendar
            // 
            resources.ApplyResources(this.mMonthCalendar, "mMonthCalendar");
            this.mMonthCalendar.MaxDate = new System.DateTime(2038, 1, 1, 0, 0, 0, 0);
            this.mMonthCalendar.MaxSelectionCount = 1;
            this.mMonthCalendar.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.mMonthCalendar.Name = "mMonthCalendar";
            // 
            // mAnalogClock
            // 
            resources.ApplyResources(this.mAnalogClock, "mAnalogClock");
            this.mAnalogClock.MinimumSize = new System.Drawing.Size(162, 162);
            this.mAnalogClock.Name = "mAnalogClock";
            // 
            // mUseCurrentDateTimeCheckBox
            // 
            resources.ApplyResources(this.mUseCurrentDateTimeCheckBox, "mUseCurrentDateTimeCheckBox");
            this.mDateTimeControlTableLayout.SetColumnSpan(this.mUseCurrentDateTimeCheckBox, 4);
            this.mUseCurrentDateTimeCheckBox.Name = "mUseCurrentDateTimeCheckBox";
            this.mUseCurrentDateTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // mTimezoneGroupBox
            // 
            resources.ApplyResources(this.mTimezoneGroupBox, "mTimezoneGroupBox");
            this.mTimezoneGroupBox.Controls.Add(this.mTimezoneTableLayout);
            this.mTimezoneGroupBox.Name = "mTimezoneGroupBox";
            this.mTimezoneGroupBox.TabStop = false;
            // 
            // mTimezoneTableLayout
            // 
            resources.ApplyResources(this.mTimezoneTableLayout, "mTimezoneTableLayout");
            this.mTimezoneTableLayout.Controls.Add(this.mUseComputerTimezoneRadioButton, 0, 0);
            this.mTimezoneTableLayout.Controls.Add(this.mUseComputerTimezoneLabel, 1, 0);
            this.mTimezoneTableLayout.Controls.Add(this.mLocalTimezoneLabel, 1, 1);
            this.mTimezoneTableLayout.Controls.Add(this.mUseCustomTimezoneRadioButton, 0, 2);
            this.mTimezoneTableLayout.Controls.Add(this.mTimezoneComboBox, 1, 2);
            this.mTimezoneTableLayout.Name = "mTimezoneTableLayout";
            // 
            // mUseComputerTimezoneRadioButton
            // 
            resources.ApplyResources(this.mUseComputerTimezoneRadioButton, "mUseComputerTimezoneRadioButton");
            this.mUseComputerTimezoneRadioButton.Name = "mUseComputerTimezoneRadioButton";
            this.mUseComputerTimezoneRadioButton.TabStop = true;
            this.mUseComputerTimezoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // mUseComputerTimezoneLabel
            // 
            resources.ApplyResources(this.mUseComputerTimezoneLabel, "mUseComputerTimezoneLabel");
            this.mUseComputerTimezoneLabel.Name = "mUseComputerTimezoneLabel";
            // 
            // mLocalTimezoneLabel
            // 
            resources.ApplyResources(this.mLocalTimezoneLabel, "mLocalTimezoneLabel");
            this.mLocalTimezoneLabel.Name = "mLocalTimezoneLabel";
            // 
            // mUseCustomTimezoneRadioButton
            // 
            resources.ApplyResources(this.mUseCustomTimezoneRadioButton, "mUseCustomTimezoneRadioButton");
            this.mUseCustomTimezoneRadioButton.Name = "mUseCustomTimezoneRadioButton";
            this.mUseCustomTimezoneRadioButton.TabStop = true;
            this.mUseCustomTimezoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // mTimezoneComboBox
            // 
            resources.ApplyResources(this.mTimezoneComboBox, "mTimezoneComboBox");
            this.mTimezoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTimezoneComboBox.FormattingEnabled = true;
            this.mTimezoneComboBox.Name = "mTimezoneComboBox";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainTableLayout);
            this.Name = "TidePredictionTimeDialog_t";
            this.mMainTableLayout.ResumeLayout(false);
            this.mMainTableLayout.PerformLayout();
            this.mDateTimeGroupBox.ResumeLayout(false);
            this.mDateTimeGroupBox.PerformLayout();
            this.mDateTimeControlTableLayout.ResumeLayout(false);
            this.mDateTimeControlTableLayout.PerformLayout();
            this.mPredictionDateTableLayout.ResumeLayout(false);
            this.mPredictionTimeTableLayout.ResumeLayout(false);
            this.mTimezoneGroupBox.ResumeLayout(false);
            this.mTimezoneGroupBox.PerformLayout();
            this.mTimezoneTableLayout.ResumeLayout(false);
            this.mTimezoneTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Whether the analog clock shows a seconds hand
        /// </summary>
        private bool mDisplayTimeSeconds;

        #region IDisposable Pattern Implementation
        /// <summary>
        /// Dispose pattern method that disposes out custom resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Handlers are removed before base disposal so that the shared prediction time
                    // instance no longer calls back into disposed controls.
                    this.RemoveEventHandlers();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
