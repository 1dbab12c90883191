/*
 * A slider panel that shows and edits the draw order, from 0 to 100, of a JNX or KML overlay.
 * ShowDrawOrder attaches to an overlay's change events and HideDrawOrder detaches from it. Each
 * then calls UpdateControl, which rebuilds the label, the slider's position and visibility, and
 * the warning text from the overlay. User edits flow back to the overlay only when a drag ends or
 * a key is released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Native;

namespace bc
{
    partial class DrawOrderControl_t : UserControl
    {
        private Container components = null;
        private TrackBar mDrawOrder;
        private Label mDrawOrderLabel;
        private Label mTopLabel;
        private Label mBottomLabel;
        private Label mWarningLabel;        
        /// <summary>
        /// Null when no JNX overlay is shown; UpdateControl and the handlers test this field before
        /// mKmlOverlay.
        /// </summary>
        private JnxOverlayTag_t mJnxOverlay = null;
        private KmlOverlayTag_t mKmlOverlay = null;

        public DrawOrderControl_t()
        {
            bool lCreated = false;
            try
            {
                InitializeComponent();

                // No overlay is set yet, so this only resets the slider to its minimum and clears
                // the labels.
                UpdateControl();
                mDrawOrder.BackColor = Color.White;
                // Draw orders assigned to the slider must lie in 0 to 100, because TrackBar.Value
                // throws outside its range.
                mDrawOrder.Maximum = 100;
                mDrawOrder.Minimum = 0;
                mDrawOrder.TickFrequency = 10;
                // Committing on key release and on capture loss, rather than on every value
                // change, means a drag writes the overlay's draw order once, at its end.
                mDrawOrder.KeyUp += HandleDrawOrderKeyUp;
                mDrawOrder.MouseCaptureChanged += HandleDrawOrderMouseCaptureChanged;                
                lCreated = true;
            }
            finally
            {
                if (!lCreated)
                {
                    base.Dispose(true);
                }
            }
        }

        public void ShowDrawOrder(KmlOverlayTag_t aOverlayTag)
        {
            mKmlOverlay = aOverlayTag;
            // These subscriptions stay until HideDrawOrder removes them.
            mKmlOverlay.DrawOrderChanged += HandleDrawOrderChanged;
            mKmlOverlay.DownloadChanged += HandleDownloadChanged;

            UpdateControl();
        }

        public void ShowDrawOrder(JnxOverlayTag_t aOverlayTag)
        {
            mJnxOverlay = aOverlayTag;
            mJnxOverlay.DrawOrderChanged += HandleDrawOrderChanged;
            mJnxOverlay.DownloadChanged += HandleDownloadChanged;
            // Only the JNX overlay is watched for unlock status; a change re-runs UpdateControl,
            // which asks the overlay again whether its draw order can change.
            mJnxOverlay.UnlockStatusChanged += HandleUnlockStatusChanged; 

            UpdateControl();
        }

        public void HideDrawOrder()
        {
            if (mJnxOverlay != null)
            {
                mJnxOverlay.DrawOrderChanged -= HandleDrawOrderChanged;
                mJnxOverlay.DownloadChanged -= HandleDownloadChanged;
                mJnxOverlay.UnlockStatusChanged -= HandleUnlockStatusChanged;
                mJnxOverlay = null;
            }

            if (mKmlOverlay != null)
            {
                mKmlOverlay.DrawOrderChanged -= HandleDrawOrderChanged;
                mKmlOverlay.DownloadChanged -= HandleDownloadChanged;
                mKmlOverlay = null;
            }

            // With both fields now null, this resets the slider to its minimum and hides the
            // warning.
            UpdateControl();
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout = null;
            System.ComponentModel.ComponentResourceManager resources = null;
            theMainLayout = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawOrderControl_t));
            this.mDrawOrder = new System.Windows.Forms.TrackBar();
            this.mTopLabel = new System.Windows.Forms.Label();
            this.mBottomLabel = new System.Windows.Forms.Label();
            this.mDrawOrderLabel = new System.Windows.Forms.Label();
            this.mWarningLabel = new System.Windows.Forms.Label();

            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDrawOrder)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mDrawOrder, 0, 4);
            theMainLayout.Controls.Add(this.mTopLabel, 0, 3);
            theMainLayout.Controls.Add(this.mBottomLabel, 0, 5);
            theMainLayout.Controls.Add(this.mDrawOrderLabel, 0, 0);
            theMainLayout.Controls.Add(this.mWarningLabel, 0, 1);

            theMainLayout.Name = "theMainLayout";
            resources.ApplyResources(this.mDrawOrder, "mDrawOrder");
            this.mDrawOrder.Name = "mDrawOrder";
            this.mDrawOrder.TickStyle = System.Windows.Forms.TickStyle.Both;
            resources.ApplyResources(this.mTopLabel, "mTopLabel");
            this.mTopLabel.Name = "mTopLabel";
            resources.ApplyResources(this.mBottomLabel, "mBottomLabel");
            this.mBottomLabel.Name = "mBottomLabel";
            resources.ApplyResources(this.mDrawOrderLabel, "mDrawOrderLabel");
            this.mDrawOrderLabel.MinimumSize = new System.Drawing.Size(90, 0);
            this.mDrawOrderLabel.Name = "mDrawOrderLabel";
            resources.ApplyResources(this.mWarningLabel, "mWarningLabel");
            this.mWarningLabel.MaximumSize = new System.Drawing.Size(117, 0);
            this.mWarningLabel.Name = "mWarningLabel";
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theMainLayout);
            this.MinimumSize = new System.Drawing.Size(121, 0);
            this.Name = "DrawOrderControl_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDrawOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleDrawOrderKeyUp(object sender, KeyEventArgs e)
        {
            // Reuses the commit path, which writes the value whenever the slider does not hold
            // mouse capture.
            HandleDrawOrderMouseCaptureChanged(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// The end of a drag (the slider lets the mouse go) or a key release commits the slider's
        /// value as the overlay's draw order; the JNX overlay comes first, as everywhere here.
        /// </summary>
        private void HandleDrawOrderMouseCaptureChanged(object sender, EventArgs e)
        {
            if (mDrawOrder.Capture)
            {
                // Capture still held means a drag is in progress; the value is written once
                // capture is released.
                return;
            }
            if (mJnxOverlay != null)
            {
                mJnxOverlay.DrawOrder = mDrawOrder.Value;
            }
            else if (mKmlOverlay != null)
            {
                mKmlOverlay.DrawOrder = mDrawOrder.Value;
            }
        }

        /// <summary>
        /// Whether the shown overlay's draw order can change now; when not, aWarningMessage says
        /// why.
        /// </summary>
        private bool DrawOrderVisible(ref string aWarningMessage)
        {
            // Called only from UpdateControl's branch where at least one overlay is set, so
            // mKmlOverlay is non-null whenever mJnxOverlay is null.
            if (mJnxOverlay != null)
            {
                return mJnxOverlay.CanChangeDrawOrder(ref aWarningMessage);
            }
            return mKmlOverlay.CanChangeDrawOrder(ref aWarningMessage);
        }

        /// <summary>
        /// Detaches from the overlay and the slider, then releases the components.
        /// </summary>
        private void Cleanup()
        {
            // Unhooking the overlays first keeps their events from reaching a disposed control.
            HideDrawOrder();
            mDrawOrder.KeyUp -= HandleDrawOrderKeyUp;
            mDrawOrder.MouseCaptureChanged -= HandleDrawOrderMouseCaptureChanged;
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void HandleDrawOrderChanged(object sender, EventArgs e)
        {
            if (mJnxOverlay != null)
            {
                mDrawOrderLabel.Text = String.Format(Module1.GetResManager2().GetString("Draw Order: {0}"), mJnxOverlay.DrawOrder);
                // Setting Value in code does not change mouse capture, so this update is not
                // written back to the overlay as a user edit.
                mDrawOrder.Value = mJnxOverlay.DrawOrder;
            }
            else if(mKmlOverlay != null)
            {
                mDrawOrderLabel.Text = String.Format(Module1.GetResManager2().GetString("Draw Order: {0}"), mKmlOverlay.DrawOrder);
                mDrawOrder.Value = mKmlOverlay.DrawOrder;
            }            
        }
        
        private void HandleDownloadChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void HandleUnlockStatusChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void UpdateControl()
        {
            if(mJnxOverlay == null && mKmlOverlay == null)
            {
                mDrawOrder.Enabled = false;
                mDrawOrder.Visible = true;
                mTopLabel.Visible = true;
                mBottomLabel.Visible = true;
                mDrawOrder.Value = mDrawOrder.Minimum;
                mDrawOrderLabel.Text = String.Format(Module1.GetResManager2().GetString("Draw Order: {0}"), string.Empty);
                mWarningLabel.Text = string.Empty;
                mWarningLabel.Visible = false;
            }
            else
            {
                int lDrawOrder = mDrawOrder.Minimum;
                if (mJnxOverlay != null)
                {
                    lDrawOrder = mJnxOverlay.DrawOrder;
                }
                else if (mKmlOverlay != null)
                {
                    lDrawOrder = mKmlOverlay.DrawOrder;
                }

                string lWarningMessage = string.Empty;               
                bool lDrawTrackBar = DrawOrderVisible(ref lWarningMessage);
                
                // Whether the slider is enabled depends on the data editor, while whether it is
                // visible depends on the overlay, so it can be shown yet disabled.
                mDrawOrder.Enabled = Module1.GetUserDataEditor().CanModifyData();
                mDrawOrder.Visible = lDrawTrackBar;
                mTopLabel.Visible = lDrawTrackBar;
                mBottomLabel.Visible = lDrawTrackBar;
                mDrawOrder.Value = lDrawOrder;
                mDrawOrderLabel.Text = String.Format(Module1.GetResManager2().GetString("Draw Order: {0}"), lDrawOrder);
                mWarningLabel.Text = lWarningMessage;
                // The warning and the slider take turns: when CanChangeDrawOrder returns false
                // with a message, the slider and its end labels are hidden and that message is
                // shown.
                mWarningLabel.Visible = !lDrawTrackBar;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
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
