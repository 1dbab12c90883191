/*
 * A wizard page that shows an available update's version and size, plus a link for more
 * information, with its layout and text loaded from designer resources. Of the wizard buttons,
 * only Next and Cancel are enabled. Next asks the parent dialog to show its EulaPage. Clicking the
 * link opens the link's data as a URL.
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
	internal class DeviceUpdateAvailablePage_t : WizardPage_t
	{
		private Container components;

		private Label mUpdateVersion;

		private Label mUpdateSize;

		private LinkLabel mAdditionalInfo;

		private Label mUpdateFoundLabel;

		private DeviceUpdateDialog_t mParentDialog;

		/// <summary>
		/// A page of the device update dialog, whose license page Next moves to.
		/// </summary>
		public DeviceUpdateAvailablePage_t(DeviceUpdateDialog_t aParentDialog)
		{
			// The flag is set only once setup completes, so if InitializeComponent throws, the
			// finally block disposes the half-built control before the exception propagates.
			bool flag = false;
			try
			{
				InitializeComponent();
				mParentDialog = aParentDialog;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Only Next and Cancel return true on this page; Back and Finish stay disabled.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableNext()
		{
			bool flag = true;
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool EnableBack()
		{
			bool flag = false;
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
			bool flag = false;
			return flag;
		}

		public override void HandleNextClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(mParentDialog.EulaPage);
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
			ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(DeviceUpdateAvailablePage_t));
			mUpdateVersion = new Label();
			mUpdateSize = new Label();
			mAdditionalInfo = new LinkLabel();
			mUpdateFoundLabel = new Label();
			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
			Label label = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			TableLayoutPanel tableLayoutPanel2 = new TableLayoutPanel();
			GroupBox groupBox = new GroupBox();
			TableLayoutPanel tableLayoutPanel3 = new TableLayoutPanel();
			tableLayoutPanel.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			groupBox.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			resourceManager.ApplyResources(tableLayoutPanel, "theUpdateInfoLayout");
			tableLayoutPanel.Controls.Add(label, 0, 0);
			tableLayoutPanel.Controls.Add(mUpdateVersion, 1, 0);
			tableLayoutPanel.Controls.Add(label2, 0, 1);
			tableLayoutPanel.Controls.Add(mUpdateSize, 1, 1);
			tableLayoutPanel.Controls.Add(label3, 0, 3);
			tableLayoutPanel.Controls.Add(mAdditionalInfo, 1, 3);
			tableLayoutPanel.Name = "theUpdateInfoLayout";
			resourceManager.ApplyResources(label, "theUpdateVersionLabel");
			label.Name = "theUpdateVersionLabel";
			resourceManager.ApplyResources(mUpdateVersion, "mUpdateVersion");
			mUpdateVersion.Name = "mUpdateVersion";
			resourceManager.ApplyResources(label2, "theUpdateSizeLabel");
			label2.Name = "theUpdateSizeLabel";
			resourceManager.ApplyResources(mUpdateSize, "mUpdateSize");
			mUpdateSize.Name = "mUpdateSize";
			resourceManager.ApplyResources(label3, "theAdditionalInfoLabel");
			label3.Name = "theAdditionalInfoLabel";
			resourceManager.ApplyResources(mAdditionalInfo, "mAdditionalInfo");
			mAdditionalInfo.Name = "mAdditionalInfo";
			mAdditionalInfo.TabStop = true;
			mAdditionalInfo.LinkClicked += HandleLinkClicked;
			resourceManager.ApplyResources(tableLayoutPanel2, "tableLayoutPanel1");
			tableLayoutPanel2.Controls.Add(mUpdateFoundLabel, 0, 0);
			tableLayoutPanel2.Controls.Add(groupBox, 0, 1);
			tableLayoutPanel2.Name = "tableLayoutPanel1";
			resourceManager.ApplyResources(mUpdateFoundLabel, "mUpdateFoundLabel");
			Size size = new Size(300, 0);
			mUpdateFoundLabel.MaximumSize = size;
			mUpdateFoundLabel.Name = "mUpdateFoundLabel";
			resourceManager.ApplyResources(groupBox, "theUpdateInfoGroupBox");
			groupBox.Controls.Add(tableLayoutPanel3);
			groupBox.Name = "theUpdateInfoGroupBox";
			groupBox.TabStop = false;
			resourceManager.ApplyResources(tableLayoutPanel3, "tableLayoutPanel2");
			tableLayoutPanel3.Controls.Add(tableLayoutPanel, 0, 0);
			tableLayoutPanel3.Name = "tableLayoutPanel2";
			resourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel2);
			base.Name = "DeviceUpdateAvailablePage_t";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			ResumeLayout(false);
			base.PerformLayout();
		}

		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string text = null;
			// The "as" cast yields null when LinkData is not a string, so such links are ignored
			// just like empty ones.
			text = (e.Link.LinkData as string);
			if (!String.IsNullOrEmpty(text))
			{
				Module1.OpenUrl(text);
			}
		}

		/// <summary>
		/// On explicit disposal the designer components are freed first, and the finally block
		/// still runs the base disposal if that throws; the finalizer path leaves components alone.
		/// </summary>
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
