/*
 * Shows a warning with a message label, a do-not-bother checkbox and an OK button stacked in one
 * column, all laid out from resources. OK closes the dialog with DialogResult.OK and also calls
 * HandleOkClicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	internal partial class BetaWarningDialog_t : BaseAppForm_t
	{
		private Label mLabel;
		private CheckBox mDontBotherCheck;
		private System.ComponentModel.IContainer components;

		public BetaWarningDialog_t()
		{
			InitializeComponent();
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
                    // Placed in finally so the base form is disposed even when disposing the
                    // components throws.
                    base.Dispose(aIsSafe);
                }
            }
            else
            {
                    base.Dispose(aIsSafe);
            }
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetaWarningDialog_t));
			System.Windows.Forms.Button theOKButton;
			this.mLabel = new System.Windows.Forms.Label();
			this.mDontBotherCheck = new System.Windows.Forms.CheckBox();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			theOKButton = new System.Windows.Forms.Button();
			tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(this.mLabel, 0, 0);
			tableLayoutPanel2.Controls.Add(theOKButton, 0, 2);
			tableLayoutPanel2.Controls.Add(this.mDontBotherCheck, 0, 1);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// mLabel
			// 
			resources.ApplyResources(this.mLabel, "mLabel");
			this.mLabel.MaximumSize = new System.Drawing.Size(325, 0);
			this.mLabel.Name = "mLabel";
			this.mLabel.TabStop = true;
			// 
			// theOKButton
			// 
			resources.ApplyResources(theOKButton, "theOKButton");
			theOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			theOKButton.Name = "theOKButton";
			theOKButton.UseVisualStyleBackColor = true;
			theOKButton.Click += new System.EventHandler(this.HandleOkClicked);
			// 
			// mDontBotherCheck
			// 
			resources.ApplyResources(this.mDontBotherCheck, "mDontBotherCheck");
			this.mDontBotherCheck.Name = "mDontBotherCheck";
			this.mDontBotherCheck.UseVisualStyleBackColor = true;
			// 
			// BetaWarningDialog_t
			// 
			this.AcceptButton = theOKButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(tableLayoutPanel2);
			this.Name = "BetaWarningDialog_t";
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
