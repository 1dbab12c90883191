using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace bc 
{
	partial class BirdsEyeRefundDialog_t : BaseAppForm_t
	{
		#region Windows Form Designer generated code
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;
			System.Windows.Forms.TableLayoutPanel theTableLayoutPanel;
			System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2;
			System.Windows.Forms.TableLayoutPanel theMainLayout;
			System.Windows.Forms.ProgressBar theProgressBar;
			System.Windows.Forms.Label theStatusLabel;
			theTableLayoutPanel = null;
			theMainLayout = null;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.BirdsEyeRefundDialog_t));
			this.mRequestRefund = new System.Windows.Forms.Button();
			this.mCancel = new System.Windows.Forms.Button();
			this.mOK = new System.Windows.Forms.Button();
			this.mStatusLabel = new System.Windows.Forms.Label();
			this.mPleaseWaitLayout = new System.Windows.Forms.TableLayoutPanel();
			theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			theProgressBar = new System.Windows.Forms.ProgressBar();
			theStatusLabel = new System.Windows.Forms.Label();
			theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			theTableLayoutPanel2.SuspendLayout();
			theTableLayoutPanel.SuspendLayout();
			this.mPleaseWaitLayout.SuspendLayout();
			theMainLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theTableLayoutPanel2
			// 
			resources.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
			theTableLayoutPanel2.Controls.Add(this.mRequestRefund, 0, 0);
			theTableLayoutPanel2.Controls.Add(this.mCancel, 2, 0);
			theTableLayoutPanel2.Controls.Add(this.mOK, 1, 0);
			theTableLayoutPanel2.Name = "theTableLayoutPanel2";
			// 
			// mRequestRefund
			// 
			resources.ApplyResources(this.mRequestRefund, "mRequestRefund");
			this.mRequestRefund.Name = "mRequestRefund";
			this.mRequestRefund.UseVisualStyleBackColor = true;
			this.mRequestRefund.Click += new System.EventHandler(this.HandleRefundClick);
			// 
			// mCancel
			// 
			resources.ApplyResources(this.mCancel, "mCancel");
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Name = "mCancel";
			this.mCancel.UseVisualStyleBackColor = true;
			// 
			// mOK
			// 
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.mOK, "mOK");
			this.mOK.Name = "mOK";
			this.mOK.UseVisualStyleBackColor = true;
			// 
			// theProgressBar
			// 
			resources.ApplyResources(theProgressBar, "theProgressBar");
			theProgressBar.MarqueeAnimationSpeed = 25;
			theProgressBar.Name = "theProgressBar";
			theProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// theStatusLabel
			// 
			resources.ApplyResources(theStatusLabel, "theStatusLabel");
			System.Drawing.Size __tempSize1 = new System.Drawing.Size(344, 0);
			theStatusLabel.MaximumSize = __tempSize1;
			theStatusLabel.Name = "theStatusLabel";
			// 
			// theTableLayoutPanel
			// 
			resources.ApplyResources(theTableLayoutPanel, "tableLayoutPanel1");
			theTableLayoutPanel.Controls.Add(this.mStatusLabel, 0, 1);
			theTableLayoutPanel.Controls.Add(this.mPleaseWaitLayout, 0, 0);
			System.Drawing.Size __tempSize2 = new System.Drawing.Size(331, 100);
			theTableLayoutPanel.MinimumSize = __tempSize2;
			theTableLayoutPanel.Name = "tableLayoutPanel1";
			// 
			// mStatusLabel
			// 
			resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
			System.Drawing.Size __tempSize3 = new System.Drawing.Size(320, 0);
			this.mStatusLabel.MaximumSize = __tempSize3;
			this.mStatusLabel.Name = "mStatusLabel";
			// 
			// mPleaseWaitLayout
			// 
			resources.ApplyResources(this.mPleaseWaitLayout, "mPleaseWaitLayout");
			this.mPleaseWaitLayout.Controls.Add(theProgressBar, 0, 1);
			this.mPleaseWaitLayout.Controls.Add(theStatusLabel, 0, 0);
			this.mPleaseWaitLayout.Name = "mPleaseWaitLayout";
			// 
			// theMainLayout
			// 
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(theTableLayoutPanel2, 0, 1);
			theMainLayout.Controls.Add(theTableLayoutPanel, 0, 0);
			theMainLayout.Name = "theMainLayout";
			// 
			// BirdsEyeRefundDialog_t
			// 
			this.AcceptButton = this.mRequestRefund;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancel;
			this.Controls.Add(theMainLayout);
			this.Name = "BirdsEyeRefundDialog_t";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			theTableLayoutPanel2.ResumeLayout(false);
			theTableLayoutPanel2.PerformLayout();
			theTableLayoutPanel.ResumeLayout(false);
			theTableLayoutPanel.PerformLayout();
			this.mPleaseWaitLayout.ResumeLayout(false);
			this.mPleaseWaitLayout.PerformLayout();
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
