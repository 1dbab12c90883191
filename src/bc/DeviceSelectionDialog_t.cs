/*
 * A device picker dialog. The constructor builds the controls and hands the list to a
 * DeviceSelectionListController_t, which fills it and keeps it in step with the display groups. It
 * then picks a prompt for the mode and sets the OK button's state. OK stays enabled only while the
 * list has a selection.
 */
namespace bc {
	using System;
	using System.Windows.Forms;

	internal partial class DeviceSelectionDialog_t : BaseAppForm_t {
		private DisplayGroupSelectionList_t mSelectLocationList;
		private Button mOkButton;
		private System.Windows.Forms.Label mPromptLabel;
		private Mode_t mMode;
		private DisplayGroupSelectionListControllerBase_t mController;

		public enum Mode_t {
			eSendGroupTo,
			eSendDataTo,
			eRecieveFrom
		};

		public DeviceSelectionDialog_t(Mode_t aMode) {
			mMode = aMode;
			try {
				InitializeComponent();
				mController = new cn.DeviceSelectionListController_t(mSelectLocationList);
				// Receive and send-data modes get their own prompts, and eSendGroupTo falls
				// through to the generic send prompt.
				mPromptLabel.Text = Module1.GetResManager2().GetString(mMode == Mode_t.eRecieveFrom ? "Choose the device to receive from." : mMode == Mode_t.eSendDataTo ? "Choose the device to send the selected data to." : "Choose the device to send to.");
				// Runs the selection handler once so that OK starts disabled when nothing is
				// selected yet.
				HandleSelectedIndexChanged(this, EventArgs.Empty);
			}
			catch {
				// Releases the partly built form before the exception leaves the constructor.
				base.Dispose(true);
				throw;
			}
		}

		private void Destruct() {
		}

		private void InitializeComponent() {
			System.Windows.Forms.TableLayoutPanel mainLayout;
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			System.Windows.Forms.Button cancel;
			System.ComponentModel.ComponentResourceManager resources = null;
			mainLayout = null;
			tableLayoutPanel2 = null;
			cancel = null;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSelectionDialog_t));
			this.mOkButton = new System.Windows.Forms.Button();
			this.mSelectLocationList = new DisplayGroupSelectionList_t();
			this.mPromptLabel = new System.Windows.Forms.Label();
			mainLayout = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			cancel = new System.Windows.Forms.Button();
			mainLayout.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(mainLayout, "theMainLayout");
			mainLayout.Controls.Add(tableLayoutPanel2, 0, 2);
			mainLayout.Controls.Add(mSelectLocationList, 0, 0);
			mainLayout.Controls.Add(mPromptLabel, 0, 1);
			mainLayout.Name = "theMainLayout";
			resources.ApplyResources(tableLayoutPanel2, "theTableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(cancel, 1, 0);
			tableLayoutPanel2.Controls.Add(this.mOkButton, 0, 0);
			tableLayoutPanel2.Name = "theTableLayoutPanel2";
			resources.ApplyResources(cancel, "theCancel");
			cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancel.Name = "theCancel";
			cancel.UseVisualStyleBackColor = true;
			cancel.Click += new System.EventHandler(this.HandleCancelClicked);
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += new System.EventHandler(this.HandleOkClicked);
			resources.ApplyResources(this.mSelectLocationList, "mSelectLocationList");
			this.mSelectLocationList.Name = "mSelectLocationList";
			this.mSelectLocationList.UseCompatibleStateImageBehavior = false;
			this.mSelectLocationList.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
			resources.ApplyResources(this.mPromptLabel, "mPromptLabel");
			this.mPromptLabel.Name = "mPromptLabel";
			this.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = cancel;
			this.Controls.Add(mainLayout);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceSelectionDialog_t";
			this.ShowInTaskbar = false;
			mainLayout.ResumeLayout(false);
			mainLayout.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}
		private void HandleCancelClicked(Object sender, EventArgs e) {
			Close();
		}
		private void HandleSelectedIndexChanged(Object sender, EventArgs e) {
			mOkButton.Enabled = mSelectLocationList.SelectedItem() != null;
		}
		protected override void Dispose(bool disposing) {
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
