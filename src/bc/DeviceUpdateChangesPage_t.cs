/*
 * A wizard page that shows the device name and the firmware update's release notes as HTML in a
 * WebBrowser control. The constructor reads the notes from the unmanaged update record through the
 * upd accessor chain and converts them from UTF-8. When the notes string is not valid, it shows an
 * empty document instead. Back returns to the parent dialog's NotesPage, and Next is the only
 * disabled button.
 */
using bw;
using ch;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal class DeviceUpdateChangesPage_t : WizardPage_t
	{
		private Container components;

		private Label mDeviceLabel;

		private WebBrowser mHtmlControl;

		private DeviceUpdateDialog_t mParentDialog;

		/// <summary>
		/// The page does not keep aDeviceUpdate; the pointer is read only here, so it must stay
		/// valid only until the constructor returns.
		/// </summary>
		public unsafe DeviceUpdateChangesPage_t(DeviceUpdateDialog_t aParentDialog, Device_t aDevice, upd.UnitFirmwareUpdate_t* aDeviceUpdate)
		{
			bool flag = false;
			try
			{
				InitializeComponent();
				mDeviceLabel.Text = aDevice.DeviceName;
				mParentDialog = aParentDialog;
				// The accessor chain is walked twice, first to test validity and then to read the
				// value, so the HTML control never receives an invalid native string.
				if (Module1.upd_IsStringValid(Module1.upd_GetAppInfoReleaseNotes(Module1.upd_GetAppInfo(Module1.upd_GetUpdateAppInfo(aDeviceUpdate)))))
				{
					mHtmlControl.DocumentText = Module1.Utf8ToDotNetString(Module1.upd_GetStringValue(Module1.upd_GetAppInfoReleaseNotes(Module1.upd_GetAppInfo(Module1.upd_GetUpdateAppInfo(aDeviceUpdate)))));
				}
				else
				{
					mHtmlControl.DocumentText = String.Empty;
				}
				flag = true;
			}
			finally
			{
				// If any step above throws, the page disposes itself before the exception leaves
				// the constructor.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Back, Cancel and Finish are enabled here, but Next is not.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableNext()
		{
			bool flag = false;
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableBack()
		{
			bool flag = true;
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableCancel()
		{
			bool flag = true;
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableFinish()
		{
			bool flag = true;
			return flag;
		}

		public override void HandleBackClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(mParentDialog.NotesPage);
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(DeviceUpdateChangesPage_t));
			mDeviceLabel = new Label();
			mHtmlControl = new WebBrowser();
			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
			TableLayoutPanel tableLayoutPanel2 = new TableLayoutPanel();
			Label label = new Label();
			Label label2 = new Label();
			tableLayoutPanel.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			SuspendLayout();
			resourceManager.ApplyResources(tableLayoutPanel, "tableLayoutPanel1");
			tableLayoutPanel.Controls.Add(tableLayoutPanel2, 0, 0);
			tableLayoutPanel.Controls.Add(mHtmlControl, 0, 1);
			tableLayoutPanel.Controls.Add(label2, 0, 2);
			tableLayoutPanel.Name = "tableLayoutPanel1";
			resourceManager.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(label, 0, 0);
			tableLayoutPanel2.Controls.Add(mDeviceLabel, 1, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			resourceManager.ApplyResources(label, "theReleaseNotesLabel");
			label.Name = "theReleaseNotesLabel";
			resourceManager.ApplyResources(mDeviceLabel, "mDeviceLabel");
			mDeviceLabel.Name = "mDeviceLabel";
			resourceManager.ApplyResources(mHtmlControl, "mHtmlControl");
			mHtmlControl.Name = "mHtmlControl";
			resourceManager.ApplyResources(label2, "theClickFinishLabel");
			Size size = new Size(391, 0);
			label2.MaximumSize = size;
			label2.Name = "theClickFinishLabel";
			resourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel);
			base.Name = "DeviceUpdateChangesPage_t";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			ResumeLayout(false);
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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
