/*
 * A toolbar with two image-only buttons that forward clicks to the user data editor's send and
 * receive actions. The constructor only builds the buttons. Initialize must be called afterwards
 * to subscribe to display group selection changes, and from then on the send button's text names
 * the currently selected group. Dispose removes that subscription.
 */
namespace bc {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Native;
    using System.Windows.Forms;
    using System.Drawing;
	using System.ComponentModel;

	partial class DeviceSendReceiveToolbar_t : ClickThroughToolStrip_t {
		private ToolStripButton mSendDisplayGroupToDeviceButton;
		private ToolStripButton mRecieveFromDeviceButton;
        private System.ComponentModel.Container components = null;

		public DeviceSendReceiveToolbar_t() {
			bool completed = false;
			try {
				InitializeComponent();
				// The receive text is localized once here, while the send text depends on the
				// selection and is set by UpdateButtons.
				mRecieveFromDeviceButton.Text = Module1.GetResManager2().GetString("Receive from Device...");
				completed = true;
			}
			finally {
				// If InitializeComponent or the lookup throws, the partly built strip is released
				// before the exception propagates.
				if (!completed) {
					base.Dispose(true);
				}
			}
		}
		public void Initialize() {
			// Subscribes before the first update, so every later selection change also refreshes
			// the text.
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupSelectionChanged;
			UpdateButtons();
		}
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripItem[] mButtons = null;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSendReceiveToolbar_t));
            this.mSendDisplayGroupToDeviceButton = new System.Windows.Forms.ToolStripButton();
            this.mRecieveFromDeviceButton = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // mSendDisplayGroupToDeviceButton
            this.mSendDisplayGroupToDeviceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSendDisplayGroupToDeviceButton.Image = ((System.Drawing.Image)(resources.GetObject("mSendDisplayGroupToDeviceButton.Image")));
            this.mSendDisplayGroupToDeviceButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mSendDisplayGroupToDeviceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mSendDisplayGroupToDeviceButton.Name = "mSendDisplayGroupToDeviceButton";
            this.mSendDisplayGroupToDeviceButton.Size = new System.Drawing.Size(23, 22);
            this.mSendDisplayGroupToDeviceButton.Click += new System.EventHandler(this.HandleSendDisplayGroupToDeviceClicked);
            // mRecieveFromDeviceButton
            this.mRecieveFromDeviceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRecieveFromDeviceButton.Image = ((System.Drawing.Image)(resources.GetObject("mRecieveFromDeviceButton.Image")));
            this.mRecieveFromDeviceButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mRecieveFromDeviceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mRecieveFromDeviceButton.Name = "mRecieveFromDeviceButton";
            this.mRecieveFromDeviceButton.Size = new System.Drawing.Size(23, 22);
            this.mRecieveFromDeviceButton.Click += new System.EventHandler(this.HandleRecieveFromDeviceClicked);
            // DeviceSendReceiveToolbar_t
            this.ImageScalingSize = new System.Drawing.Size(19, 19);
            mButtons = new ToolStripItem[]{this.mSendDisplayGroupToDeviceButton, this.mRecieveFromDeviceButton};
            this.Items.AddRange(mButtons);
            this.ResumeLayout(false);
        }
		private void HandleRecieveFromDeviceClicked(object sender, EventArgs e) {
			Module1.GetUserDataEditor().ReceiveFromDevice();
		}
		private void HandleSendDisplayGroupToDeviceClicked(object sender, EventArgs e) {
			Module1.GetUserDataEditor().SendDisplayGroupToDevice();
		}
		private void HandleDisplayGroupSelectionChanged (DisplayGroup_t aNewSelectedGroup) {
			UpdateButtons();
		}
		private void UpdateButtons() {
			DisplayGroup_t selected_group = Module1.GetSelection().SelectedDisplayGroup();
			// The localized template's {0} takes the selected group's name, so a group named Route
			// yields the template with Route in its place.
			mSendDisplayGroupToDeviceButton.Text = string.Format(Module1.GetResManager2().GetString("Send {0} to Device..."), selected_group.Name);
		}

		/// <summary>
		/// Removes the selection subscription made by Initialize and releases the components.
		/// </summary>
		private void Destruct() {
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleDisplayGroupSelectionChanged;
			if (components != null) {
				components.Dispose();
			}
		}

        protected override void Dispose(bool disposing)
        {
			if (disposing) {
				try {
					Destruct();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
        }
	}
}
