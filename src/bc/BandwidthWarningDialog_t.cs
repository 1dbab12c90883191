/*
 * Warns about bandwidth for one product. The constructor keeps the product's id, then fills the
 * explanation with the product's map name and the formatted transfer size. Pressing OK stores, in
 * the user database, whether this product's warning should keep showing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using tdb;

namespace bc
{
	internal class BandwidthWarningDialog_t : BaseAppForm_t
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
		private System.Windows.Forms.Label mExplanation;
		private System.Windows.Forms.Button mOK;
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.CheckBox mStopDisplaying;
		private uint mProductId;

		public unsafe BandwidthWarningDialog_t(Form aOwner, Product_t* aProduct)
			: base(aOwner)
		{
			// Only the id is kept, and OnOK uses nothing else from the product.
			mProductId = tdb.Product_t.get_Id(aProduct);

			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				string name = Module1.ToManagedString(Module1.GetMobileMapName(aProduct));
				string max = Module1.ToManagedString(Module1.FormatByteSize(Module1.GetTransferSize()));
				// The label's resource text is the format string, taking the name as argument 0
				// and the size as argument 1.
				mExplanation.Text = string.Format(mExplanation.Text, name, max);
			}
			catch
			{
				// If building or formatting fails, the partly built form is disposed before the
				// exception goes on.
				base.Dispose(true);
				throw;
			}
		}


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandwidthWarningDialog_t));
			this.mOK = new System.Windows.Forms.Button();
			this.mStopDisplaying = new System.Windows.Forms.CheckBox();
			this.mExplanation = new System.Windows.Forms.Label();
			this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mOK
			// 
			resources.ApplyResources(this.mOK, "mOK");
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Name = "mOK";
			this.mOK.UseVisualStyleBackColor = true;
			this.mOK.Click += new System.EventHandler(this.OnOK);
			// 
			// mStopDisplaying
			// 
			resources.ApplyResources(this.mStopDisplaying, "mStopDisplaying");
			this.mStopDisplaying.Name = "mStopDisplaying";
			this.mStopDisplaying.UseVisualStyleBackColor = true;
			// 
			// mExplanation
			// 
			resources.ApplyResources(this.mExplanation, "mExplanation");
			this.mExplanation.MaximumSize = new System.Drawing.Size(325, 0);
			this.mExplanation.Name = "mExplanation";
			// 
			// mTableLayoutPanel
			// 
			resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
			this.mTableLayoutPanel.Controls.Add(this.mOK, 0, 2);
			this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0);
			this.mTableLayoutPanel.Controls.Add(this.mStopDisplaying, 0, 1);
			this.mTableLayoutPanel.Name = "mTableLayoutPanel";
			// 
			// BandwidthWarningDialog_t
			// 
			this.AcceptButton = this.mOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mTableLayoutPanel);
			this.Name = "BandwidthWarningDialog_t";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.mTableLayoutPanel.ResumeLayout(false);
			this.mTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private unsafe void OnOK(object aSender, EventArgs aArgs)
		{
			// A ticked box means stop warning, so the stored flag is the box negated.
			Module1.SetBandwidthWarningEnabled(Module1.GetUserDb(), mProductId, !mStopDisplaying.Checked);
		}

		protected override void Dispose(bool aIsSafe)
		{
			if (aIsSafe)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					// Runs in finally so the base form is disposed even if disposing the
					// components throws.
					base.Dispose(aIsSafe);
				}
			}
			else
			{
				base.Dispose(aIsSafe);
			}
			
		}
	}
}
