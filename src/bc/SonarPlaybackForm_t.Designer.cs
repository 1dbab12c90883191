using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Native;
using Global = global::Module1;

namespace bc
{
    internal partial class SonarPlaybackForm_t : UserControl
    {
        private TableLayoutPanel mSeekLayout;
        private Button_t mDecreaseSpeedButton;
        private Button_t mPlayPauseButton;
        private Button_t mIncreaseSpeedButton;
        private Button mCloseButton;
        private ToolStrip mSeekToolStrip;
        private SeekBar_t mSeekbar;
        private ToolStrip mSettingsToolStrip;
        private SonarSettings_t mSonarSettings;
        private ToolStripDropDownButton mSettingsDropDownButton;
        private TableLayoutPanel mTopLayout;
        private TableLayoutPanel mBottomLayout;
        private Label mTimeLabel;
        private Label mSpeedLabel;
        private readonly SafeBitmapHandle mPlayImage;
        private readonly SafeBitmapHandle mPlayHoverImage;
        private readonly SafeBitmapHandle mPlayDownImage;
        private readonly SafeBitmapHandle mPauseImage;
        private readonly SafeBitmapHandle mPauseHoverImage;
        private readonly SafeBitmapHandle mPauseDownImage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseImages();

                base.Dispose(true);

                mPauseDownImage.Dispose();
                mPauseHoverImage.Dispose();
                mPauseImage.Dispose();
                mPlayDownImage.Dispose();
                mPlayHoverImage.Dispose();
                mPlayImage.Dispose();
            }
            else
            {
                base.Dispose(false);
            }
        }

        public void Shutdown()
        {
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorReset -= HandleAnimatorReset;
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorTimeUpdated -= HandleAnimatorTimeChanged;
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorPaused -= HandleAnimatorPaused;
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorStarted -= HandleAnimatorStarted;
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorStopped -= HandleAnimatorStopped;
            Global.GetPlaybackController().SonarImageAnimator.SonarImageAnimatorSpeedMultiplierUpdated -= HandleAnimatorSpeedMultiplierChanged;
        }

        public SonarSettings_t Settings()
        {
            return mSonarSettings;
        }

        protected override bool IsInputKey(Keys aKeyData)
        {
            if (aKeyData == Keys.Escape)
                return true;

            return base.IsInputKey(aKeyData);
        }

        private void HandleAnimatorReset()
        {
            mSeekbar.Maximum = Math.Max(1, (int)Global.GetAnimatorWidth(Global.GetPlaybackController().SonarImageAnimator));
            mSeekbar.Value = Global.GetAnimatorHeight(Global.GetPlaybackController().SonarImageAnimator);
            TimeSpan Timespan = TimeSpan.FromMilliseconds(Global.GetAnimatorHeight(Global.GetPlaybackController().SonarImageAnimator));
            mTimeLabel.Text = Timespan.ToString();
            mSpeedLabel.Text = Convert.ToString(Global.GetPlaybackController().SonarImageAnimator.SpeedMultiplier()) + "x";
        }

        private void HandleAnimatorTimeChanged(uint aNewTime)
        {
            using (Detach_t Detach = new Detach_t(mSeekbar, "ValueChanged", new EventHandler(HandleSeekChanged)))
            {
                mSeekbar.Value = aNewTime;
                TimeSpan Timespan = TimeSpan.FromMilliseconds(aNewTime);
                mTimeLabel.Text = Timespan.ToString();
            }
        }

        private void HandleAnimatorPaused()
        {
            UpdatePlayPauseButton();
        }

        private void HandleAnimatorStarted()
        {
            mSeekbar.Enabled = true;
            this.Visible = true;
            UpdatePlayPauseButton();
        }

        private void HandleAnimatorStopped()
        {
            mSeekbar.Enabled = false;
            UpdatePlayPauseButton();
        }

        private void HandleAnimatorSpeedMultiplierChanged(double aSpeed)
        {
            mSpeedLabel.Text = Convert.ToString(aSpeed) + "x";
        }

        private void InitializeComponent()
        {
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SonarPlaybackForm_t));
			this.mTimeLabel = new System.Windows.Forms.Label();
			this.mSeekToolStrip = new System.Windows.Forms.ToolStrip();
			this.mPlayPauseButton = new Native.Button_t();
			this.mSpeedLabel = new System.Windows.Forms.Label();
			this.mIncreaseSpeedButton = new Native.Button_t();
			this.mDecreaseSpeedButton = new Native.Button_t();
			this.mSettingsToolStrip = new System.Windows.Forms.ToolStrip();
			this.mSettingsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.mCloseButton = new System.Windows.Forms.Button();
			TableLayoutPanel mTopLayout = new TableLayoutPanel();
			mTopLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPlayPauseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mIncreaseSpeedButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mDecreaseSpeedButton)).BeginInit();
			this.mSettingsToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// theTopLayout
			// 
			resources.ApplyResources(mTopLayout, "theTopLayout");
			mTopLayout.Controls.Add(this.mSeekToolStrip, 5, 0);
			mTopLayout.Controls.Add(this.mTimeLabel, 6, 0);
			mTopLayout.Controls.Add(this.mPlayPauseButton, 0, 0);
			mTopLayout.Controls.Add(this.mSpeedLabel, 3, 0);
			mTopLayout.Controls.Add(this.mIncreaseSpeedButton, 2, 0);
			mTopLayout.Controls.Add(this.mDecreaseSpeedButton, 1, 0);
			mTopLayout.Controls.Add(this.mSettingsToolStrip, 7, 0);
			mTopLayout.Controls.Add(this.mCloseButton, 8, 0);
			mTopLayout.MinimumSize = new System.Drawing.Size(372, 40);
			mTopLayout.Name = "theTopLayout";
			// 
			// mTimeLabel
			// 
			resources.ApplyResources(this.mTimeLabel, "mTimeLabel");
			this.mTimeLabel.BackColor = SystemColors.ControlDarkDark;
			this.mTimeLabel.ForeColor = SystemColors.Window;
			this.mTimeLabel.MinimumSize = new System.Drawing.Size(100, 0);
			this.mTimeLabel.Name = "mTimeLabel";
			// 
			// mSeekToolStrip
			// 
			resources.ApplyResources(this.mSeekToolStrip, "mSeekToolStrip");
			this.mSeekToolStrip.BackColor = SystemColors.ControlDarkDark;
			this.mSeekToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.mSeekToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mSeekToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.mSeekToolStrip.MinimumSize = new System.Drawing.Size(19, 19);
			this.mSeekToolStrip.Name = "mSeekToolStrip";
			// 
			// mPlayPauseButton
			// 
			resources.ApplyResources(this.mPlayPauseButton, "mPlayPauseButton");
			this.mPlayPauseButton.BackColor = SystemColors.ControlDarkDark;
			this.mPlayPauseButton.Name = "mPlayPauseButton";
			this.mPlayPauseButton.TabStop = false;
			this.mPlayPauseButton.Click += new System.EventHandler(this.HandlePlayPauseClicked);
			// 
			// mSpeedLabel
			// 
			resources.ApplyResources(this.mSpeedLabel, "mSpeedLabel");
			this.mSpeedLabel.BackColor = SystemColors.ControlDarkDark;
			this.mSpeedLabel.ForeColor = SystemColors.Window;
			this.mSpeedLabel.MinimumSize = new System.Drawing.Size(30, 0);
			this.mSpeedLabel.Name = "mSpeedLabel";
			// 
			// mIncreaseSpeedButton
			// 
			resources.ApplyResources(this.mIncreaseSpeedButton, "mIncreaseSpeedButton");
			this.mIncreaseSpeedButton.BackColor = SystemColors.ControlDarkDark;
			this.mIncreaseSpeedButton.Name = "mIncreaseSpeedButton";
			this.mIncreaseSpeedButton.TabStop = false;
			this.mIncreaseSpeedButton.Click += new System.EventHandler(this.HandleIncreaseSpeedClicked);
			// 
			// mDecreaseSpeedButton
			// 
			resources.ApplyResources(this.mDecreaseSpeedButton, "mDecreaseSpeedButton");
			this.mDecreaseSpeedButton.BackColor = SystemColors.ControlDarkDark;
			this.mDecreaseSpeedButton.Name = "mDecreaseSpeedButton";
			this.mDecreaseSpeedButton.TabStop = false;
			this.mDecreaseSpeedButton.Click += new System.EventHandler(this.HandleDecreaseSpeedClicked);
			// 
			// mSettingsToolStrip
			// 
			resources.ApplyResources(this.mSettingsToolStrip, "mSettingsToolStrip");
			this.mSettingsToolStrip.BackColor = SystemColors.ControlDarkDark;
			this.mSettingsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mSettingsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSettingsDropDownButton});
			this.mSettingsToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.mSettingsToolStrip.Name = "mSettingsToolStrip";
			// 
			// mSettingsDropDownButton
			// 
			this.mSettingsDropDownButton.BackColor = SystemColors.ControlDarkDark;
			this.mSettingsDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.mSettingsDropDownButton, "mSettingsDropDownButton");
			this.mSettingsDropDownButton.Margin = new System.Windows.Forms.Padding(2);
			this.mSettingsDropDownButton.Name = "mSettingsDropDownButton";
			// 
			// mCloseButton
			// 
			resources.ApplyResources(this.mCloseButton, "mCloseButton");
			this.mCloseButton.ForeColor = SystemColors.ControlDarkDark;
			this.mCloseButton.Name = "mCloseButton";
			this.mCloseButton.UseVisualStyleBackColor = true;
			this.mCloseButton.Click += new System.EventHandler(this.HandleCloseClicked);
			// 
			// SonarPlaybackForm_t
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = SystemColors.ControlDarkDark;
			this.CausesValidation = false;
			this.Controls.Add(mTopLayout);
			this.Name = "SonarPlaybackForm_t";
			mTopLayout.ResumeLayout(false);
			mTopLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPlayPauseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mIncreaseSpeedButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDecreaseSpeedButton)).EndInit();
			this.mSettingsToolStrip.ResumeLayout(false);
			this.mSettingsToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        private void HandleDecreaseSpeedClicked(object sender, EventArgs e)
        {
            Global.GetPlaybackController().SonarImageAnimator.DecreaseSpeed();
        }

        private void HandlePlayPauseClicked(object sender, EventArgs e)
        {
            if (Global.IsAnimatorRunning(Global.GetPlaybackController().SonarImageAnimator))
            {
                Global.GetPlaybackController().SonarImageAnimator.Pause();
            }
            else
            {
                Global.GetPlaybackController().SonarImageAnimator.Play();
            }
        }

        private void HandleIncreaseSpeedClicked(object sender, EventArgs e)
        {
            Global.GetPlaybackController().SonarImageAnimator.IncreaseSpeed();
        }

        private void HandleSeekChanged(object sender, EventArgs e)
        {
            Global.GetPlaybackController().SonarImageAnimator.SeekAbsolute((uint)mSeekbar.Value);
        }

        private void HandleCloseClicked(object sender, EventArgs e)
        {
            Global.GetPlaybackController().EndSonarPlaybackAsync();
        }

        private void HandleTimeSpanFormat(object o, ConvertEventArgs aConvertArgs)
        {
            int Value = Convert.ToInt32(aConvertArgs.Value);
            TimeSpan Timespan = TimeSpan.FromMilliseconds(Value);
            aConvertArgs.Value = Timespan.ToString();
        }

        private void UpdatePlayPauseButton()
        {
			if (Global.IsAnimatorRunning(Global.GetPlaybackController().SonarImageAnimator))
			{
                Size PauseHoverDim = new Size(mPauseHoverImage.Get().Width, mPauseHoverImage.Get().Height);
                Size PauseDownDim = new Size(mPauseDownImage.Get().Width, mPauseDownImage.Get().Height);
                Size PauseDim = new Size(mPauseImage.Get().Width, mPauseImage.Get().Height);
				mPlayPauseButton.Images(new Bitmap(mPauseImage.Get(), PauseDim),
                    new Bitmap(mPauseDownImage.Get(), PauseDownDim), new Bitmap(mPauseHoverImage.Get(), PauseHoverDim));
			}
			else
			{
                Size PlayHoverDim = new Size(mPlayHoverImage.Get().Width, mPlayHoverImage.Get().Height);
                Size PlayDownDim = new Size(mPlayDownImage.Get().Width, mPlayDownImage.Get().Height);
                Size PlayDim = new Size(mPlayImage.Get().Width, mPlayImage.Get().Height);
                mPlayPauseButton.Images(new Bitmap(mPlayImage.Get(), PlayDim),
                    new Bitmap(mPlayDownImage.Get(), PlayDownDim), new Bitmap(mPlayHoverImage.Get(), PlayHoverDim));
			}
		}

        private void ReleaseImages()
        {
            mPlayImage.Reset();
            mPlayHoverImage.Reset();
            mPlayDownImage.Reset();
            mPauseImage.Reset();
            mPauseHoverImage.Reset();
            mPauseDownImage.Reset();
        }
    }
}
