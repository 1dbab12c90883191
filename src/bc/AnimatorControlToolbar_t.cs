/*
 * Builds a tool strip that controls the shared animator from Module1.GetAnimator() through a
 * pause/start button, a stop button, a seek bar, a repeat toggle and a speed drop-down. Control
 * runs both ways. User actions call animator methods such as Start, Pause, Seek and
 * SpeedMultiplier. The animator's events then set the button images, tooltips, enabled states,
 * toolbar visibility and seek position. The constructor subscribes to eight animator events, and
 * ReleaseComponents, called from Dispose, removes the same eight. SpeedTag_t wraps one multiplier
 * as a drop-down item whose text comes from a localised format string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace bc
{
    partial class AnimatorControlToolbar_t : Native.ClickThroughToolStrip_t
    {
        #region Constructors
        unsafe public AnimatorControlToolbar_t() 
        {
            bool constructed = false;
            try
            {
                InitializeComponent();

                double[] speedMultipliers = { 0.05, 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 100, 1000 };
                int index;

                for (index = 0; index < speedMultipliers.Length; ++index)
                {
                    double multiplier = speedMultipliers[index];
                    mSpeedMultiplier.Items.Add(new av.SpeedTag_t(multiplier));
                }
                // Index 6 selects the multiplier 5. InitializeComponent has already attached
                // HandleSpeedMultiplierChanged, so the selection also sends 5 to the animator.
                mSpeedMultiplier.SelectedIndex = 6;


                //Update info in the toolbar when the animator changes
                Module1.GetAnimator().PositionUpdated +=
                    new AnimatorPositionHandler_t(this.PositionChanged);
                // Each subscription here has a matching removal in ReleaseComponents. Adding or
                // changing one here needs the same change there.
                Module1.GetAnimator().OneShotSelected += new AnimatorHandler_t(this.OneShotSelected);
                Module1.GetAnimator().Paused += new AnimatorHandler_t(this.Paused);
                Module1.GetAnimator().RepeatSelected += new AnimatorHandler_t(this.RepeatSelected);
                Module1.GetAnimator().Started += new AnimatorDistanceHandler_t(this.Started);
                Module1.GetAnimator().StartDisabled += new AnimatorHandler_t(this.StartDisabled);
                Module1.GetAnimator().StartEnabled += new AnimatorHandler_t(this.StartEnabled);
                Module1.GetAnimator().Stopped += new AnimatorHandler_t(this.Stopped);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region Private methods
        private void DistanceChanged(double distance) 
        {
            using (Native.Detach_t detach = new Native.Detach_t(mSeek, "ValueChanged",
                new EventHandler(HandleSeekChanged)))
            {
                // The Value setter raises ValueChanged, which HandleSeekChanged turns into an
                // animator Seek. The set is therefore made inside a Detach_t scope given that
                // event and handler. The setter still drops the value during a drag or when it is
                // outside the seek range.
                mSeek.Value = distance;
            }
        }

        unsafe private void PositionChanged(double distance, geo.Position_t* position, double bearing) 
        {
            // Only the distance is used; the position pointer and bearing are ignored.
            this.DistanceChanged(distance);
        }

        private void OneShotSelected() 
        {
            mRepeat.Checked = false;
            mRepeat.ToolTipText = Module1.GetResManager2().GetString("Turn Repeat On");
        }

        private void Paused() 
        {
            // Image 2 is the one keyed Start.png in InitializeComponent, so the button offers to
            // resume.
            mPause.ImageIndex = 2;
            mPause.ToolTipText = Module1.GetResManager2().GetString("Start");
        }

        private void RepeatSelected() 
        {
            mRepeat.Checked = true;
            mRepeat.ToolTipText = Module1.GetResManager2().GetString("Turn Repeat Off");
        }
        
        /// <summary>
        /// Shows the toolbar, which starts hidden, and sets the seek range to 0..totalDistance,
        /// since the designer fixes Minimum at 0.
        /// </summary>
        private void Started(double totalDistance) 
        {
            mPause.ImageIndex = 0;
            mPause.ToolTipText = Module1.GetResManager2().GetString("Pause");
            mStop.Enabled = true;
            mSeek.Enabled = true;
            this.Visible = true;
            mSeek.Maximum = totalDistance;
        }

        /// <summary>
        /// Disables every control and moves the thumb back to 0.
        /// </summary>
        private void StartDisabled() 
        {
            mPause.ImageIndex = 2;
            mPause.ToolTipText = Module1.GetResManager2().GetString("Start");
            mPause.Enabled = false;
            mStop.Enabled = false;
            mSeek.Enabled = false;
            mSpeedMultiplier.Enabled = false;
            mRepeat.Enabled = false;
            this.DistanceChanged(0);
        }

        /// <summary>
        /// Play, speed and repeat become usable. Stop and seek stay disabled until Started runs.
        /// </summary>
        private void StartEnabled() 
        {
            mPause.ImageIndex = 2;
            mPause.ToolTipText = Module1.GetResManager2().GetString("Start");
            mPause.Enabled = true;
            mStop.Enabled = false;
            mSeek.Enabled = false;
            mSpeedMultiplier.Enabled = true;
            mRepeat.Enabled = true;
        }

        /// <summary>
        /// Resets the thumb to 0. The enabled state of pause, speed and repeat is left unchanged.
        /// </summary>
        private void Stopped() 
        {
            mPause.ImageIndex = 2;
            mPause.ToolTipText = Module1.GetResManager2().GetString("Start");
            mStop.Enabled = false;
            mSeek.Enabled = false;
            this.DistanceChanged(0);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The seek item has AutoSize off, so its OnLayout sizes it from the background and thumb
        /// images. The toolbar starts invisible and is shown only by Started.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(AnimatorControlToolbar_t));
            this.mSpeedMultiplier = new System.Windows.Forms.ToolStripComboBox();
            this.mPause = new System.Windows.Forms.ToolStripButton();
            this.mStop = new System.Windows.Forms.ToolStripButton();
            this.mSeek = new Native.SeekBar_t();
            this.mRepeat = new System.Windows.Forms.ToolStripButton();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // mSpeedMultiplier
            // 
            this.mSpeedMultiplier.Enabled = false;
            this.mSpeedMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mSpeedMultiplier.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mSpeedMultiplier.Name = "mSpeedMultiplier";
            this.mSpeedMultiplier.Size = new System.Drawing.Size(75, 20);
            this.mSpeedMultiplier.ToolTipText = Module1.GetResManager2().GetString("Time Multiplier");
            this.mSpeedMultiplier.SelectedIndexChanged +=
                new System.EventHandler(this.HandleSpeedMultiplierChanged);
            // 
            // mPause
            // 
            this.mPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mPause.Enabled = false;
            this.mPause.ImageIndex = 2;
            this.mPause.Name = "mPause";
            this.mPause.Size = new System.Drawing.Size(23, 22);
            this.mPause.ToolTipText = Module1.GetResManager2().GetString("Start");
            this.mPause.Click += new System.EventHandler(this.HandlePauseClicked);
            // 
            // mStop
            // 
            this.mStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mStop.Enabled = false;
            this.mStop.ImageIndex = 3;
            this.mStop.Name = "mStop";
            this.mStop.Size = new System.Drawing.Size(23, 22);
            this.mStop.ToolTipText = Module1.GetResManager2().GetString("Stop");
            this.mStop.Click += new System.EventHandler(this.HandleStopClicked);
            // 
            // mSeek
            // 
            this.mSeek.AutoSize = false;
            this.mSeek.Enabled = false;
            this.mSeek.Minimum = 0D;
            this.mSeek.BackgroundImage =
                ((System.Drawing.Image)(resources.GetObject("mSeekBackground")));
            this.mSeek.Name = "mSeek";
            this.mSeek.ThumbImage =
                ((System.Drawing.Image)(resources.GetObject("mSeekThumb")));
            this.mSeek.Size = new System.Drawing.Size(23, 22);
            this.mSeek.FormatToolTip +=
                new System.Windows.Forms.ConvertEventHandler(Native.Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat);
            this.mSeek.ValueChanged +=
                new System.EventHandler(this.HandleSeekChanged);
            // 
            // mRepeat
            // 
            this.mRepeat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRepeat.Enabled = false;
            this.mRepeat.ImageIndex = 1;
            this.mRepeat.Name = "mRepeat";
            this.mRepeat.Size = new System.Drawing.Size(23, 22);
            this.mRepeat.ToolTipText = Module1.GetResManager2().GetString("Turn Repeat On");
            this.mRepeat.Click += new System.EventHandler(this.HandleRepeatClicked);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream =
                ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "Pause.png");
            this.mImageList.Images.SetKeyName(1, "Repeat.png");
            this.mImageList.Images.SetKeyName(2, "Start.png");
            this.mImageList.Images.SetKeyName(3, "Stop.png");
            // 
            // AnimatorControlToolbar_t
            // 
            this.Dock = System.Windows.Forms.DockStyle.None;
            this.ImageList = this.mImageList;
            this.ImageScalingSize = new System.Drawing.Size(19, 19);
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                    this.mPause,
                                                                    this.mStop,
                                                                    this.mSeek,
                                                                    this.mRepeat,
                                                                    this.mSpeedMultiplier});
            this.Size = new System.Drawing.Size(500, 25);
            this.Visible = false;
            this.ResumeLayout(false);

        }
        #endregion


        #region Event Handlers
        private void HandlePauseClicked(object sender, EventArgs e)
        {
            // Only the animator's state is consulted. The button's image and tooltip change
            // afterwards through the Paused and Started events.
            if (Module1.GetAnimator().IsRunning())
            {
                Module1.GetAnimator().Pause();
            }
            else
            {
                Module1.GetAnimator().Start();
            }
        }

        private void HandleStopClicked(object sender, EventArgs e)
        {
            Module1.GetAnimator().Stop();
        }

        private void HandleRepeatClicked(object sender, EventArgs e)
        {
            // The button's Checked state is set only by the RepeatSelected and OneShotSelected
            // events, so a click asks the animator to switch and waits for its event.
            if (mRepeat.Checked)
            {
                Module1.GetAnimator().OneShot();
            }
            else
            {
                Module1.GetAnimator().Repeat();
            }
        }

        /// <summary>
        /// A user seek moves the animation to the distance of the thumb.
        /// </summary>
        private void HandleSeekChanged(object sender, EventArgs e)
        {
            Module1.GetAnimator().Seek(mSeek.Value);
        }

        unsafe private void HandleSpeedMultiplierChanged(object sender, EventArgs e)
        {
            // A selection that is not a SpeedTag_t, including no selection, is ignored. The
            // address of the local is valid only for the duration of the call.
            av.SpeedTag_t speed = mSpeedMultiplier.SelectedItem as av.SpeedTag_t;
            if (speed != null)
            {
                double multiplier = speed.Multiplier;
                Module1.GetAnimator().SpeedMultiplier(&multiplier);
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Removes the subscriptions made by the constructor, or the shared animator keeps this
        /// toolbar alive, and releases the designer's components.
        /// </summary>
        unsafe private void ReleaseComponents()
        {
            Module1.GetAnimator().PositionUpdated -= new AnimatorPositionHandler_t(this.PositionChanged);
            Module1.GetAnimator().OneShotSelected -= new AnimatorHandler_t(this.OneShotSelected);
            Module1.GetAnimator().Paused -= new AnimatorHandler_t(this.Paused);
            Module1.GetAnimator().RepeatSelected -= new AnimatorHandler_t(this.RepeatSelected);
            Module1.GetAnimator().Started -= new AnimatorDistanceHandler_t(this.Started);
            Module1.GetAnimator().StartDisabled -= new AnimatorHandler_t(this.StartDisabled);
            Module1.GetAnimator().StartEnabled -= new AnimatorHandler_t(this.StartEnabled);
            Module1.GetAnimator().Stopped -= new AnimatorHandler_t(this.Stopped);
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// ReleaseComponents runs inside try, so base.Dispose still runs if it throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                try 
                {
                    this.ReleaseComponents();
                }  
                finally 
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }

        }

        #endregion

        #region Private members
        private System.Windows.Forms.ToolStripComboBox mSpeedMultiplier;
        private System.Windows.Forms.ToolStripButton mPause;
        private System.Windows.Forms.ToolStripButton mStop;
        private Native.SeekBar_t mSeek;
        private System.Windows.Forms.ToolStripButton mRepeat;
        private System.Windows.Forms.ImageList mImageList;
        private System.ComponentModel.Container components;
        #endregion
    }
}

namespace av 
{
    /// <summary>
    /// Drop-down item holding one speed multiplier. The combo box shows the ToString text, which
    /// fills the multiplier into the localised "x Multiplier" format.
    /// </summary>
    class SpeedTag_t
    {
        public SpeedTag_t(double multiplier) { mMultiplier = multiplier; }

        public double Multiplier
        {
            get { return mMultiplier; }
        }

        override public String ToString()
        {
            String result;
            result = String.Format(Module1.GetResManager2().GetString("x Multiplier"), mMultiplier);
            return result;
        }

        private double mMultiplier;
    }
}
