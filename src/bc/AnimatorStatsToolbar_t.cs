/*
 * Shows the shared animator's running distance, speed, heading and time in an undocked tool strip
 * of caption and value label pairs, which starts hidden. The constructor builds the labels, fills
 * the captions from the resource manager, then subscribes five handlers to the animator returned
 * by Module1.GetAnimator. Each handler writes one value label, and ClearStats blanks all four.
 * Dispose(true) unsubscribes those handlers through Destroy before the base strip is disposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class AnimatorStatsToolbar_t : Native.ClickThroughToolStrip_t
    {
        private ToolStripLabel mDistanceLabel;

        private ToolStripLabel mDistanceValue;

        private ToolStripLabel mSpeedLabel;

        private ToolStripLabel mBearingLabel;

        private ToolStripLabel mTimeLabel;

        private ToolStripLabel mSpeedValue;

        private ToolStripLabel mBearingValue;

        private ToolStripLabel mTimeValue;

        private Container components;

        public unsafe AnimatorStatsToolbar_t()
        {
            // Stays false if any step throws; the finally block then disposes the partly built
            // strip through the base class before the exception propagates.
            bool constructed = false;
            try
            {
                InitializeComponent();
                // The captions are set between SuspendLayout and ResumeLayout, so the strip lays
                // out once, in PerformLayout, after all four have changed.
                SuspendLayout();
                mDistanceLabel.Text = Module1.GetResManager2().GetString("Distance:");
                mSpeedLabel.Text = Module1.GetResManager2().GetString("Speed:");
                mBearingLabel.Text = Module1.GetResManager2().GetString("Heading:");
                mTimeLabel.Text = Module1.GetResManager2().GetString("Time:");
                ResumeLayout(false);
                PerformLayout();
                Module1.GetAnimator().BearingChanged += BearingChanged;
                Module1.GetAnimator().ClearStats += ClearStats;
                Module1.GetAnimator().DistanceChanged += DistanceChanged;
                Module1.GetAnimator().SpeedChanged += SpeedChanged;
                Module1.GetAnimator().TimeChanged += TimeChanged;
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

        /// <summary>
        /// Blanks only the four value labels; the caption labels keep their text.
        /// </summary>
        private void ClearStats()
        {
            mBearingValue.Text = string.Empty;
            mDistanceValue.Text = string.Empty;
            mSpeedValue.Text = string.Empty;
            mTimeValue.Text = string.Empty;
        }

        /// <summary>
        /// Distances and speeds arrive in metres and metres per second and are shown in the
        /// user's units; the bearing is the direction of the animation's heading vector.
        /// </summary>
        private void DistanceChanged(double aDistance)
        {
            mDistanceValue.Text = Module1.FormatDistance(aDistance);
        }

        private void SpeedChanged(double aSpeed)
        {
            mSpeedValue.Text = Module1.FormatSpeed(aSpeed);
        }

        private unsafe void BearingChanged(geo.Vector_t* aVector)
        {
            mBearingValue.Text = Module1.FormatHeading(aVector);
        }

        /// <summary>
        /// Removes the subscriptions made by the constructor, or the shared animator keeps this
        /// toolbar alive.
        /// </summary>
        private unsafe void Destroy()
        {
            Module1.GetAnimator().BearingChanged -= BearingChanged;
            Module1.GetAnimator().ClearStats -= ClearStats;
            Module1.GetAnimator().DistanceChanged -= DistanceChanged;
            Module1.GetAnimator().SpeedChanged -= SpeedChanged;
            Module1.GetAnimator().TimeChanged -= TimeChanged;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The time arrives already formatted and is shown as given.
        /// </summary>
        private void TimeChanged(string aTime)
        {
            mTimeValue.Text = aTime;
        }

        /// <summary>
        /// The value labels have AutoSize off and fixed widths (75, or 80 for the bearing), so
        /// their width stays the same whatever text they show. Items are added as caption and value
        /// pairs in the order distance, speed, heading, time.
        /// </summary>
        private void InitializeComponent()
        {
            ToolStripItem[] items = null;
            mSpeedLabel = new ToolStripLabel();
            mBearingLabel = new ToolStripLabel();
            mTimeLabel = new ToolStripLabel();
            mDistanceLabel = new ToolStripLabel();
            mDistanceValue = new ToolStripLabel();
            mSpeedValue = new ToolStripLabel();
            mBearingValue = new ToolStripLabel();
            mTimeValue = new ToolStripLabel();
            SuspendLayout();
            mSpeedLabel.Name = "mSpeedLabel";
            Size size = new Size(0, 22);
            mSpeedLabel.Size = size;
            mBearingLabel.Name = "mBearingLabel";
            size = new Size(0, 22);
            mBearingLabel.Size = size;
            mTimeLabel.Name = "mTimeLabel";
            size = new Size(0, 22);
            mTimeLabel.Size = size;
            mDistanceLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mDistanceLabel.Name = "mDistanceLabel";
            size = new Size(0, 22);
            mDistanceLabel.Size = size;
            mDistanceLabel.TextAlign = ContentAlignment.MiddleRight;
            mDistanceValue.AutoSize = false;
            mDistanceValue.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mDistanceValue.Name = "mDistanceValue";
            size = new Size(75, 25);
            mDistanceValue.Size = size;
            mDistanceValue.TextAlign = ContentAlignment.MiddleLeft;
            mDistanceValue.TextImageRelation = TextImageRelation.TextBeforeImage;
            mSpeedValue.AutoSize = false;
            mSpeedValue.Name = "mSpeedValue";
            size = new Size(75, 25);
            mSpeedValue.Size = size;
            mSpeedValue.TextAlign = ContentAlignment.MiddleLeft;
            mBearingValue.AutoSize = false;
            mBearingValue.Name = "mBearingValue";
            size = new Size(80, 25);
            mBearingValue.Size = size;
            mBearingValue.TextAlign = ContentAlignment.MiddleLeft;
            mTimeValue.AutoSize = false;
            mTimeValue.Name = "mTimeValue";
            size = new Size(75, 25);
            mTimeValue.Size = size;
            mTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            Dock = DockStyle.None;
            items = new ToolStripItem[8];
            items[0] = mDistanceLabel;
            items[1] = mDistanceValue;
            items[2] = mSpeedLabel;
            items[3] = mSpeedValue;
            items[4] = mBearingLabel;
            items[5] = mBearingValue;
            items[6] = mTimeLabel;
            items[7] = mTimeValue;
            Items.AddRange(items);
            size = new Size(919, 25);
            base.Size = size;
            Visible = false;
            ResumeLayout(false);
        }

        /// <summary>
        /// Destroy runs first and the base strip is disposed in finally, so the base is disposed
        /// even if unsubscribing throws; the finalizer path only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
    }
}
