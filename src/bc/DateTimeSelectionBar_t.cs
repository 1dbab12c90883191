/*
 * Shows the application date and time in a tool strip with a picker, buttons that step it by one
 * day or one week or set it to now, and a button showing the UTC offset. Constructor-registered
 * handlers keep it in step with the app-wide time presetter and user settings, and Dispose removes
 * them. When global time control is in force, meaning the presetter's time is known and the
 * setting is on, every control is disabled and the picker follows the presetter. Otherwise the
 * user moves the picker, and each change is raised as TimeChanged with the picked time as UTC.
 * mUsingAppTimeZone records whether the offset follows the app time zone or was set through
 * SetUfcOffeset.
 */
using Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using clr;

namespace bc
{
	/// <summary>
	/// Multicast handlers all receive the same reference, so a change one handler makes to the time
	/// is seen by the handlers after it.
	/// </summary>
	internal delegate void TimeHandler_t(ref glo.Time_t value);

	/// <summary>
	/// Common tool strip control that displays and adjusts the application date and time.
	/// </summary>
	internal partial class DateTimeSelectionBar_t : ToolStrip
	{
		//Display date/time/offset and controls
		//            [<<] [<]    [Now] [>]   [>>]   [yyyy/mm/dd hh:mm:ss fff] [UTC offset (read only)]

		private ToolStripButton mWeekPastButton;
		private ToolStripButton mDayPastButton;
		private ToolStripButton mNowButton;
		private ToolStripButton mDayFutureButton;
		private ToolStripButton mWeekFutureButton;
		private ToolStripSeparator mToolStripSeparator;
		private DateTimePicker_t mDateTimePicker;
		private ToolStripControlHost mDateTimePickerHost;
		private ToolStripButton mUtcOffsetButton;
		private ToolTip mToolTip;
		/// <summary>
		/// True while the offset comes from the app time zone. SetUfcOffeset clears it, and
		/// HandleAppTimeZoneChanged only acts while it is set.
		/// </summary>
		private bool mUsingAppTimeZone;

		public DateTimeSelectionBar_t()
		{
			// The picker and its host are built before InitializeComponent, because the steps
			// below configure them and ResetToAppTimeZone reads the picker's UTC value.
			mDateTimePicker = new DateTimePicker_t();
			mDateTimePickerHost = new ToolStripControlHost(mDateTimePicker);
			mUsingAppTimeZone = true;
			try
			{
				InitializeComponent();

				mWeekPastButton.ToolTipText = HomePortApp.MStrings.GetString("Skip Back One Week");
				mDayPastButton.ToolTipText = HomePortApp.MStrings.GetString("Skip Back One Day");
				mNowButton.ToolTipText = HomePortApp.MStrings.GetString("Set Date and Time to Present");
				mDayFutureButton.ToolTipText = HomePortApp.MStrings.GetString("Skip Forward One Day");
				mWeekFutureButton.ToolTipText = HomePortApp.MStrings.GetString("Skip Forward One Week");
				mToolTip.SetToolTip(mDateTimePicker, HomePortApp.MStrings.GetString("Application Time"));

				mDateTimePicker.Anchor = AnchorStyles.Left; //otherwise there is white space when bigger than 20 pixels high
				mDateTimePicker.Location = new Point(127, 2);
				mDateTimePicker.Margin = new Padding(0);
				mDateTimePicker.Name = "mDateTimePicker";
				mDateTimePicker.Size = new Size(150, 20);
				mDateTimePicker.TabIndex = 0;
				// The step buttons set the picker's Value, so their moves also reach TimeChanged
				// through this handler.
				mDateTimePicker.ValueChanged += new EventHandler(HandleDateTimeChanged);

				mDateTimePickerHost.AutoSize = true;
				mDateTimePickerHost.Margin = new Padding(3, 0, 0, 0);

				// Takes the app zone's offset at the instant the picker shows now, so this must
				// run after the picker exists.
				ResetToAppTimeZone();

				// These are appended after the designer's items, which gives the order: step
				// buttons, separator, picker, offset button.
				Items.Add(mDateTimePickerHost);
				Items.Add(mUtcOffsetButton);
				RegisterHandlers();
				// Applies the current global-time setting at once, so the controls start enabled
				// or disabled to match it.
				HandleGlobalTimeControlOptionChanged();
			}
			catch
			{
				// Calls the base Dispose directly, so this class's ReleaseManagedResources is not
				// run before the exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}
		public event TimeHandler_t TimeChanged;

		protected void RaiseTimeChanged(ref glo.Time_t aValue)
		{
			// Copying to a local first means an unsubscribe between the null check and the call
			// cannot leave a null delegate to invoke.
			TimeHandler_t handler = TimeChanged;
			if (handler != null)
			{
				handler(ref aValue);
			}
		}

		/// <summary>
		/// Sets the displayed UTC offset without using the application time zone.
		/// </summary>
		public void SetUfcOffeset(ref glo.TimeSpan_t aUtcOffset)
		{
			// Converts the glo span and passes it to the TimeSpan overload, which does the work.
			TimeSpan utcOffset = DateTimePicker_t.TimeSpanFromGlo(ref aUtcOffset);
			SetUfcOffeset(utcOffset);
		}
		public void SetUfcOffeset(TimeSpan aUtcOffset)
		{
			// From here on, app time-zone changes no longer replace this offset, until
			// ResetToAppTime or ResetToAppTimeZone sets the flag again.
			mUsingAppTimeZone = false;
			mDateTimePicker.SetUtcOffset(aUtcOffset);
			mUtcOffsetButton.Text = StringFromTimeSpan(aUtcOffset);
			// An explicit offset has no zone name, so the tooltip repeats the offset text.
			mUtcOffsetButton.ToolTipText = mUtcOffsetButton.Text;
		}

		/// <summary>
		/// Moves the picker to the presetter's UTC time shown at the app zone's offset at that time,
		/// daylight saving included.
		/// </summary>
		public void ResetToAppTime()
		{
			TimeZoneInfo appTimeZone = null;
			mUsingAppTimeZone = true;
			appTimeZone = HomePortApp.MUserSettings.TimeZone();
			DateTime utcTime = HomePortApp.MTimePresetter.UtcTime;
			// The offset is taken at the presetter's instant. For a zone at UTC+1 that observes
			// daylight saving, a July instant gets +2.
			TimeSpan appTimeOffset = appTimeZone.GetUtcOffset(utcTime);
			mDateTimePicker.SetTime(utcTime, appTimeOffset);
			mUtcOffsetButton.Text = StringFromTimeSpan(appTimeOffset);
			mUtcOffsetButton.ToolTipText = appTimeZone.DisplayName;
		}
		public void ResetToAppTimeZone()
		{
			TimeZoneInfo appTimeZone = null;
			mUsingAppTimeZone = true;
			appTimeZone = HomePortApp.MUserSettings.TimeZone();
			// Unlike ResetToAppTime, this keeps the instant the picker already holds, looks up the
			// offset at that instant and passes on only the offset.
			TimeSpan appTimeOffset = appTimeZone.GetUtcOffset(mDateTimePicker.Utc);
			mDateTimePicker.SetUtcOffset(appTimeOffset);
			mUtcOffsetButton.Text = StringFromTimeSpan(appTimeOffset);
			mUtcOffsetButton.ToolTipText = appTimeZone.DisplayName;
		}
		public bool UsingGlobalAppTime()
		{
			// Both conditions are needed: a presetter time that is not known leaves the bar under
			// the user's control even when the setting is on.
			bool isUsingGlobal = (HomePortApp.MTimePresetter.IsKnown &&
								 HomePortApp.MUserSettings.UseGlobalTimeControl());
			return isUsingGlobal;
		}

		public DateTimePicker_t DateTimePicker
		{
			get
			{
				return mDateTimePicker;
			}
		}
		public ToolStripButton UtcOffsetButton
		{
			get
			{
				return mUtcOffsetButton;
			}
		}

		/// <summary>
		/// Subscribes to app-wide objects. Each subscription must be matched in UnregisterHandlers,
		/// which ReleaseManagedResources calls on dispose.
		/// </summary>
		protected virtual void RegisterHandlers()
		{
			HomePortApp.MTimePresetter.TimeChanged += HandleAppTimeChanged;
			HomePortApp.MUserSettings.TimeZoneChanged += HandleAppTimeZoneChanged;
			HomePortApp.MUserSettings.GlobalTimeControlOptionChanged += HandleGlobalTimeControlOptionChanged;
		}
		protected virtual void UnregisterHandlers()
		{
			HomePortApp.MTimePresetter.TimeChanged -= HandleAppTimeChanged;
			HomePortApp.MUserSettings.TimeZoneChanged -= HandleAppTimeZoneChanged;
			HomePortApp.MUserSettings.GlobalTimeControlOptionChanged -= HandleGlobalTimeControlOptionChanged;
		}
		protected void SetVisible(bool aIsVisible)
		{
			SuspendLayout();
			mWeekPastButton.Visible = aIsVisible;
			mDayPastButton.Visible = aIsVisible;
			mNowButton.Visible = aIsVisible;
			mDayFutureButton.Visible = aIsVisible;
			mWeekFutureButton.Visible = aIsVisible;
			mToolStripSeparator.Visible = aIsVisible;
			mDateTimePickerHost.Visible = aIsVisible;
			mUtcOffsetButton.Visible = aIsVisible;
			// Layout is held back while the eight items change and then run once, instead of once
			// per item.
			ResumeLayout(false);
			PerformLayout();
		}

		//disable buttons if already at the min or max dates
		protected void UpdateButtonsState()
		{
			// Example: if MaxDate is the 10th and the value is the 5th, one day ahead (the 6th)
			// stays enabled, while one week ahead (the 12th) is past the maximum and gets
			// disabled.
			DateTime weekPast = mDateTimePicker.Value.AddDays(-7);
			DateTime dayPast = mDateTimePicker.Value.AddDays(-1);
			DateTime dayFuture = mDateTimePicker.Value.AddDays(1);
			DateTime weekFuture = mDateTimePicker.Value.AddDays(7);

			DateTime min = mDateTimePicker.MinDate;
			DateTime max = mDateTimePicker.MaxDate;
			mWeekPastButton.Enabled = !(weekPast < min);
			mDayPastButton.Enabled = !(dayPast < min);
			// Now has no range check here, so it is enabled whenever this method runs.
			mNowButton.Enabled = true;
			mDayFutureButton.Enabled = !(dayFuture > max);
			mWeekFutureButton.Enabled = !(weekFuture > max);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ToolStripItem[] items;
			items = null;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTimeSelectionBar_t));
			this.mWeekPastButton = new System.Windows.Forms.ToolStripButton();
			this.mDayPastButton = new System.Windows.Forms.ToolStripButton();
			this.mNowButton = new System.Windows.Forms.ToolStripButton();
			this.mDayFutureButton = new System.Windows.Forms.ToolStripButton();
			this.mWeekFutureButton = new System.Windows.Forms.ToolStripButton();
			this.mUtcOffsetButton = new System.Windows.Forms.ToolStripButton();
			this.mToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mToolTip = new System.Windows.Forms.ToolTip();
			this.SuspendLayout();
			// 
			// mToolStripSeparator
			// 
			this.mToolStripSeparator.Name = "mToolStripSeparator";
			this.mToolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// mWeekPastButton
			// 
			this.mWeekPastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mWeekPastButton.Image = ((System.Drawing.Image)(resources.GetObject("mWeekPastButton.Image")));
			this.mWeekPastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mWeekPastButton.Name = "mWeekPastButton";
			this.mWeekPastButton.Size = new System.Drawing.Size(23, 22);
			this.mWeekPastButton.Click += new System.EventHandler(this.HandleWeekPastClicked);
			// 
			// mDayPastButton
			// 
			this.mDayPastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mDayPastButton.Image = ((System.Drawing.Image)(resources.GetObject("mDayPastButton.Image")));
			this.mDayPastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mDayPastButton.Name = "mDayPastButton";
			this.mDayPastButton.Size = new System.Drawing.Size(23, 22);
			this.mDayPastButton.Click += new System.EventHandler(this.HandleDayPastClicked);
			// 
			// mNowButton
			// 
			this.mNowButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mNowButton.Image = ((System.Drawing.Image)(resources.GetObject("mNowButton.Image")));
			this.mNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mNowButton.Name = "mNowButton";
			this.mNowButton.Size = new System.Drawing.Size(23, 22);
			this.mNowButton.Click += new System.EventHandler(this.HandleNowClicked);
			// 
			// mDayFutureButton
			// 
			this.mDayFutureButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mDayFutureButton.Image = ((System.Drawing.Image)(resources.GetObject("mDayFutureButton.Image")));
			this.mDayFutureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mDayFutureButton.Name = "mDayFutureButton";
			this.mDayFutureButton.Size = new System.Drawing.Size(23, 22);
			this.mDayFutureButton.Click += new System.EventHandler(this.HandleDayFutureClicked);
			// 
			// mWeekFutureButton
			// 
			this.mWeekFutureButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.mWeekFutureButton.Image = ((System.Drawing.Image)(resources.GetObject("mWeekFutureButton.Image")));
			this.mWeekFutureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mWeekFutureButton.Name = "mWeekFutureButton";
			this.mWeekFutureButton.Size = new System.Drawing.Size(23, 22);
			this.mWeekFutureButton.Click += new System.EventHandler(this.HandleWeekFutureClicked);
			// 
			// mUtcOffsetButton
			// 
			this.mUtcOffsetButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mUtcOffsetButton.Name = "mUtcOffsetButton";
			this.mUtcOffsetButton.Size = new System.Drawing.Size(66, 22);
			this.mUtcOffsetButton.Click += new System.EventHandler(this.HandleUtcOffsetClicked);
			// 
			// this
			// 
			this.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Dock = System.Windows.Forms.DockStyle.None;
			this.ImageScalingSize = new System.Drawing.Size(19, 19);
			items = new System.Windows.Forms.ToolStripItem[] {this.mWeekPastButton, this.mDayPastButton, this.mNowButton, this.mDayFutureButton, this.mWeekFutureButton, this.mToolStripSeparator};
			this.Items.AddRange(items);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "DateTimeSelectionBar_t";
			this.Size = new System.Drawing.Size(81, 25);
			this.TabIndex = 1;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region delegates
		private void HandleWeekPastClicked(object sender, EventArgs e)
		{
			DateTime selectedTime = mDateTimePicker.Value;
			DateTime newTime = selectedTime.AddDays(-7);
			mDateTimePicker.Value = newTime;
		}
		private void HandleDayPastClicked(object sender, EventArgs e)
		{
			DateTime selectedTime = mDateTimePicker.Value;
			DateTime newTime = selectedTime.AddDays(-1);
			mDateTimePicker.Value = newTime;
		}
		private void HandleNowClicked(object sender, EventArgs e)
		{
			DateTime selectedTime = mDateTimePicker.Value;
			// Takes local wall-clock time and gives it the picker value's Kind without converting
			// it. The clock reading is kept as is, only relabelled.
			DateTime newTime = DateTime.SpecifyKind(DateTime.Now, selectedTime.Kind);
			mDateTimePicker.Value = newTime;
		}
		private void HandleDayFutureClicked(object sender, EventArgs e)
		{
			DateTime selectedTime = mDateTimePicker.Value;
			DateTime newTime = selectedTime.AddDays(1);
			mDateTimePicker.Value = newTime;
		}
		private void HandleWeekFutureClicked(object sender, EventArgs e)
		{
			DateTime selectedTime = mDateTimePicker.Value;
			DateTime newTime = selectedTime.AddDays(7);
			mDateTimePicker.Value = newTime;
		}
		private void HandleUtcOffsetClicked(object sender, EventArgs e)
		{
			HomePortApp.MUserSettings.ShowTimeOptionPanel();
		}
		private void HandleAppTimeChanged()
		{
			// In global mode the picker host and offset button are disabled along with the step
			// buttons, and the picker snaps to the presetter's time. Otherwise the step buttons
			// are checked against the range, and the other items are enabled again.
			if (UsingGlobalAppTime())
			{
				mWeekPastButton.Enabled = false;
				mDayPastButton.Enabled = false;
				mNowButton.Enabled = false;
				mDayFutureButton.Enabled = false;
				mWeekFutureButton.Enabled = false;
				mToolStripSeparator.Enabled = false;
				mDateTimePickerHost.Enabled = false;
				mUtcOffsetButton.Enabled = false;
				ResetToAppTime();
			}
			else
			{
				UpdateButtonsState();
				mToolStripSeparator.Enabled = true;
				mDateTimePickerHost.Enabled = true;
				mUtcOffsetButton.Enabled = true;
			}
		}
		private void HandleAppTimeZoneChanged()
		{
			if (mUsingAppTimeZone)
			{
				// Only an offset taken from the app zone follows the zone setting. An offset set
				// through SetUfcOffeset stays as it is.
				ResetToAppTimeZone();
			}
		}
		private void HandleGlobalTimeControlOptionChanged()
		{
			// The setting is one of the two inputs to UsingGlobalAppTime, so it gets the same
			// handling as a time change.
			HandleAppTimeChanged();
		}
		/// <summary>
		/// The picker's value changed: the step buttons follow the new value and the handlers get
		/// the picked time as UTC.
		/// </summary>
		private unsafe void HandleDateTimeChanged(object aSender, EventArgs aArgs)
		{
			UpdateButtonsState();
			glo.Time_t utcTime = default(glo.Time_t);
			// Taking the address of a stack local is allowed without fixed, because the garbage
			// collector never moves locals.
			mDateTimePicker.GetGloUtc(&utcTime);
			RaiseTimeChanged(ref utcTime);
		}
		private static string StringFromTimeSpan(TimeSpan aUtcOffset)
		{
			return Module1.FormatUtcOffset(aUtcOffset);
		}
		#endregion delegates

		#region IDisposable implementation

		private void ReleaseManagedResources()
		{
			// The app-wide time and settings objects would otherwise keep this bar alive.
			UnregisterHandlers();
			// The tooltip was created without a container in InitializeComponent, so nothing else
			// disposes it.
			mToolTip.Dispose();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					// The finally block makes sure the base control is disposed even if
					// unregistering or the tooltip's Dispose throws.
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path the handlers are left alone and only the base class cleans
				// up.
				base.Dispose(false);
			}
		}
		#endregion IDisposable implementation


	} //class DateTimeSelectionBar_t
} //namespace bc
