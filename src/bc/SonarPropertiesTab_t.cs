/*
 * Shows one sonar recording's properties and lets the user edit its name and color. It also shows
 * the file transfer progress and starts playback. ShowProperties attaches the track, the event
 * handlers and the name binding, and HideProperties detaches them again. Because ShowProperties
 * adds the handlers on every call, the two calls have to be paired. The two color handlers share
 * mIgnoreUpdates, so a change made on one side does not echo back from the other.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
	partial class SonarPropertiesTab_t : UserControl, PropertiesControlIntf_t
	{
		public SonarPropertiesTab_t()
		{
			InitializeComponent();
		}

		public void ShowProperties(TrackTag_t aSonarRecording)
		{
			mTrack = aSonarRecording;

			// The transfer is looked up by the recording's file path, and null means no transfer
			// is known for it.
			ProgressControl_t progress = Module1.GetTransferManager().Progress(mTrack.SonarFilePath);

			// The bar shows only while a transfer is below 100. For example, a value of 40 shows
			// the bar and subscribes to progress, while 100 or no transfer at all hides it.
			if (progress != null && 100 > progress.Value)
			{
				mProgressBar.Visible = true;
				progress.ValueChanged += HandleFileTransferProgressChanged;
			}
			else
			{
				mProgressBar.Visible = false;
			}

			bool isUpdateable = Module1.GetUserDataEditor().CanModifyData();

			mName.ReadOnly = !isUpdateable;

			mColor.Enabled = isUpdateable;
			mColor.Color = mTrack.Color;
			// These handlers are removed only in HideProperties, so showing a track twice without
			// hiding it in between would attach them twice.
			mColor.SelectedIndexChanged += HandleColorControlChanged;
			mTrack.ColorChanged += HandleColorDataChanged;

			// With OnValidation, the track's Name is written only when the text box validates, not
			// on each keystroke, and the Parse handler converts the typed text first.
			Binding aNameBinding = new Binding("Text", mTrack, "Name", true, DataSourceUpdateMode.OnValidation);
			aNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleTrkNameParse;
			mName.DataBindings.Add(aNameBinding);

			InitializeFileProperties();

			Module1.GetDelayedBinding().Register(mName);

			// The progress handler can enable this button later, once the transfer reaches 100.
			mStartPlaybackButton.Enabled = Module1.GetPlaybackController().CanStartSonarPlayback();
		}

		public virtual void HideProperties()
		{
			if (mTrack != null)
			{
				ProgressControl_t progress = Module1.GetTransferManager().Progress(mTrack.SonarFilePath);
				if (progress != null)
				{
					progress.ValueChanged -= HandleFileTransferProgressChanged;
				}

				mProgressBar.Visible = false;
			}

			mColor.SelectedIndexChanged -= HandleColorControlChanged;
			if (mTrack != null)
			{
				mTrack.ColorChanged -= HandleColorDataChanged;
			}

			Module1.GetDelayedBinding().Unregister(mName);
			WaypointPropertiesTabBase_t.MakeBindingsInert(mName);
			mName.DataBindings.Clear();

			// A null mTrack marks the control as empty, and both color handlers check it before
			// using the track.
			mTrack = null;
		}

		bool mIgnoreUpdates;

		void HandleColorControlChanged(object aSender, EventArgs aArgs)
		{
			// A SelectedIndex below 0 means the combo has no color chosen.
			if (0 > mColor.SelectedIndex || null == mTrack)
			{
				return;
			}

			if (mIgnoreUpdates)
			{
				return;
			}

			try
			{
				// Setting mTrack.Color raises ColorChanged, which calls HandleColorDataChanged,
				// and the flag makes that call return at once. The finally block clears the flag
				// even if the setter throws.
				mIgnoreUpdates = true;

				mTrack.Color = mColor.Color;
			}
			finally
			{
				mIgnoreUpdates = false;
			}
		}

		void HandleColorDataChanged(object aSender, EventArgs aArgs)
		{
			if (null == mTrack)
			{
				return;
			}

			if (mIgnoreUpdates)
			{
				return;
			}

			try
			{
				mIgnoreUpdates = true;

				mColor.Color = mTrack.Color;
			}
			finally
			{
				mIgnoreUpdates = false;
			}
		}

		TrackTag_t mTrack; // null when control has no Item. 
		BackgroundWorker mWorker = new BackgroundWorker();

		void HandleStartPlayback(object sender, EventArgs e)
		{
			Module1.GetPlaybackController().StartSonarPlayback();
		}

		void HandleFileTransferProgressChanged(ProgressControl_t aSender)
		{
			mProgressBar.Value = aSender.Value;

			// At 100 or more, the handler unsubscribes itself, hides the bar and enables playback
			// without asking the controller.
			if (100 <= aSender.Value)
			{
				aSender.ValueChanged -= HandleFileTransferProgressChanged;
				mProgressBar.Visible = false;
				mStartPlaybackButton.Enabled = true;
			}
		}

		void HandleLoadStatsComplete(object sender, RunWorkerCompletedEventArgs aArgs)
		{
			// Any result that is not an AsyncReturnVal_t becomes null, and the labels then keep
			// their current text.
			at.AsyncReturnVal_t statsInfo = aArgs.Result as at.AsyncReturnVal_t;

			if (null != statsInfo)
			{
				mDateRecorded.Text = statsInfo.mDateCreatedStr;
				mDuration.Text = statsInfo.mDurationStr;
			}
		}

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				// base.Dispose(true) sits in finally, so the base cleanup still runs if the
				// managed cleanup throws.
				try
				{
					disposeManagedResources();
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

		#region Windows Form Designer generated code

		IContainer components;
		PropertiesTextBox_t mName;
		ColorComboBox_t mColor;
		FlowLayoutPanel mOuterLayout;
		ToolTip mToolTip;
		Label mDuration;
		Label mDateRecorded;
		Label mFileSize;
		Label mDurationLabel;
		Label mDateRecordedLabel;
		Label mFileSizeLabel;
		Button mStartPlaybackButton;
		ProgressBar mProgressBar;

		void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SonarPropertiesTab_t));
			mName = new PropertiesTextBox_t();
			mColor = new ColorComboBox_t();
			mOuterLayout = new FlowLayoutPanel();
			mDurationLabel = new Label();
			mDuration = new Label();
			mDateRecordedLabel = new Label();
			mDateRecorded = new Label();
			mFileSizeLabel = new Label();
			mFileSize = new Label();
			mProgressBar = new ProgressBar();
			mStartPlaybackButton = new Button();
			mToolTip = new ToolTip(components);
			TableLayoutPanel theTopLayout = new TableLayoutPanel();
			TableLayoutPanel theMainLayout = new TableLayoutPanel();
			TableLayoutPanel theDurationPanel = new TableLayoutPanel();
			TableLayoutPanel theDateRecordedPanel = new TableLayoutPanel();
			TableLayoutPanel theFileSizePanel = new TableLayoutPanel();
			TableLayoutPanel theBottomLayout = new TableLayoutPanel();
			theTopLayout.SuspendLayout();
			theMainLayout.SuspendLayout();
			mOuterLayout.SuspendLayout();
			theDurationPanel.SuspendLayout();
			theDateRecordedPanel.SuspendLayout();
			theFileSizePanel.SuspendLayout();
			theBottomLayout.SuspendLayout();
			SuspendLayout();
			// 
			// theTopLayout
			// 
			resources.ApplyResources(theTopLayout, "theTopLayout");
			theTopLayout.Controls.Add(mName, 0, 0);
			theTopLayout.Controls.Add(mColor, 1, 0);
			theTopLayout.Name = "theTopLayout";
			// 
			// mName
			// 
			resources.ApplyResources(mName, "mName");
			mName.Name = "mName";
			mToolTip.SetToolTip(mName, resources.GetString("mName.ToolTip"));
			// 
			// mColor
			// 
			resources.ApplyResources(mColor, "mColor");
			mColor.FormattingEnabled = true;
			mColor.Name = "mColor";
			mToolTip.SetToolTip(mColor, resources.GetString("mColor.ToolTip"));
			// 
			// theMainLayout
			// 
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(mOuterLayout, 0, 1);
			theMainLayout.Controls.Add(theTopLayout, 0, 0);
			theMainLayout.Controls.Add(theBottomLayout, 0, 3);
			theMainLayout.Name = "theMainLayout";
			// 
			// mOuterLayout
			// 
			resources.ApplyResources(mOuterLayout, "mOuterLayout");
			mOuterLayout.Controls.Add(theDurationPanel);
			mOuterLayout.Controls.Add(theDateRecordedPanel);
			mOuterLayout.Controls.Add(theFileSizePanel);
			mOuterLayout.Name = "mOuterLayout";
			// 
			// theDurationPanel
			// 
			resources.ApplyResources(theDurationPanel, "theDurationPanel");
			theDurationPanel.Controls.Add(mDurationLabel, 0, 0);
			theDurationPanel.Controls.Add(mDuration, 1, 0);
			theDurationPanel.Name = "theDurationPanel";
			// 
			// mDurationLabel
			// 
			resources.ApplyResources(mDurationLabel, "mDurationLabel");
			mDurationLabel.Name = "mDurationLabel";
			// 
			// mDuration
			// 
			resources.ApplyResources(mDuration, "mDuration");
			mDuration.Name = "mDuration";
			// 
			// theDateRecordedPanel
			// 
			resources.ApplyResources(theDateRecordedPanel, "theDateRecordedPanel");
			theDateRecordedPanel.Controls.Add(mDateRecordedLabel, 0, 0);
			theDateRecordedPanel.Controls.Add(mDateRecorded, 1, 0);
			theDateRecordedPanel.Name = "theDateRecordedPanel";
			// 
			// mDateRecordedLabel
			// 
			resources.ApplyResources(mDateRecordedLabel, "mDateRecordedLabel");
			mDateRecordedLabel.Name = "mDateRecordedLabel";
			// 
			// mDateRecorded
			// 
			resources.ApplyResources(mDateRecorded, "mDateRecorded");
			mDateRecorded.Name = "mDateRecorded";
			// 
			// theFileSizePanel
			// 
			resources.ApplyResources(theFileSizePanel, "theFileSizePanel");
			theFileSizePanel.Controls.Add(mFileSizeLabel, 0, 0);
			theFileSizePanel.Controls.Add(mFileSize, 1, 0);
			theFileSizePanel.Name = "theFileSizePanel";
			// 
			// mFileSizeLabel
			// 
			resources.ApplyResources(mFileSizeLabel, "mFileSizeLabel");
			mFileSizeLabel.Name = "mFileSizeLabel";
			// 
			// mFileSize
			// 
			resources.ApplyResources(mFileSize, "mFileSize");
			mFileSize.Name = "mFileSize";
			// 
			// theBottomLayout
			// 
			resources.ApplyResources(theBottomLayout, "theBottomLayout");
			theBottomLayout.Controls.Add(mProgressBar, 0, 0);
			theBottomLayout.Controls.Add(mStartPlaybackButton, 1, 0);
			theBottomLayout.Name = "theBottomLayout";
			// 
			// mProgressBar
			// 
			resources.ApplyResources(mProgressBar, "mProgressBar");
			mProgressBar.Name = "mProgressBar";
			// 
			// mStartPlaybackButton
			// 
			resources.ApplyResources(mStartPlaybackButton, "mStartPlaybackButton");
			mStartPlaybackButton.Name = "mStartPlaybackButton";
			mStartPlaybackButton.UseVisualStyleBackColor = true;
			mStartPlaybackButton.Click += HandleStartPlayback;
			// 
			// SonarPropertiesTab_t
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.ControlLightLight;
			Controls.Add(theMainLayout);
			Cursor = Cursors.Arrow;
			MinimumSize = new Size(250, 150);
			Name = "SonarPropertiesTab_t";
			theTopLayout.ResumeLayout(false);
			theTopLayout.PerformLayout();
			theMainLayout.ResumeLayout(false);
			mOuterLayout.ResumeLayout(false);
			theDurationPanel.ResumeLayout(false);
			theDurationPanel.PerformLayout();
			theDateRecordedPanel.ResumeLayout(false);
			theDateRecordedPanel.PerformLayout();
			theFileSizePanel.ResumeLayout(false);
			theFileSizePanel.PerformLayout();
			theBottomLayout.ResumeLayout(false);
			theBottomLayout.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
