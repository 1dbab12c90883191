using System;
using System.Drawing;
using System.Windows.Forms;
using Native;

namespace bc
{
    /// <summary>
    /// The making of the playback controls: the play and pause button images, the settings in
    /// the settings drop-down, the seek bar's handler, and the animator's events (Shutdown
    /// detaches them).
    /// </summary>
    partial class SonarPlaybackForm_t
    {
        public SonarPlaybackForm_t()
        {
            mPlayImage = new SafeBitmapHandle(LoadButtonImage("SonarPlay"));
            mPlayHoverImage = new SafeBitmapHandle(LoadButtonImage("SonarPlayHover"));
            mPlayDownImage = new SafeBitmapHandle(LoadButtonImage("SonarPlayDown"));
            mPauseImage = new SafeBitmapHandle(LoadButtonImage("SonarPause"));
            mPauseHoverImage = new SafeBitmapHandle(LoadButtonImage("SonarPauseHover"));
            mPauseDownImage = new SafeBitmapHandle(LoadButtonImage("SonarPauseDown"));

            InitializeComponent();

            // The seek bar is a tool strip item on the seek tool strip.
            mSeekbar = new SeekBar_t();
            mSeekToolStrip.Items.Add(mSeekbar);

            mSonarSettings = new SonarSettings_t();
            mSettingsDropDownButton.DropDownItems.Add(new ToolStripControlHost(mSonarSettings));
            mSeekbar.ValueChanged += new EventHandler(HandleSeekChanged);
            mSeekbar.Enabled = false;

            SonarImageAnimatorControl_t lAnimator = Module1.GetPlaybackController().SonarImageAnimator;
            lAnimator.SonarImageAnimatorReset += HandleAnimatorReset;
            lAnimator.SonarImageAnimatorTimeUpdated += HandleAnimatorTimeChanged;
            lAnimator.SonarImageAnimatorPaused += HandleAnimatorPaused;
            lAnimator.SonarImageAnimatorStarted += HandleAnimatorStarted;
            lAnimator.SonarImageAnimatorStopped += HandleAnimatorStopped;
            lAnimator.SonarImageAnimatorSpeedMultiplierUpdated += HandleAnimatorSpeedMultiplierChanged;

            UpdatePlayPauseButton();
        }

        /// <summary>
        /// The button image of the resources, or a blank one where the resources hold none.
        /// </summary>
        private static Bitmap LoadButtonImage(string aName)
        {
            Image lImage = Module1.GetResManager2().Image(aName);
            return lImage != null ? new Bitmap(lImage) : new Bitmap(24, 24);
        }
    }
}
