using System;

namespace bc
{
	partial class ConvertTrackOptionsForm_t
	{
		private System.ComponentModel.IContainer components;
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			System.Windows.Forms.Label instructionsLabel;
			
			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.ConvertTrackOptionsForm_t));
			this.mError = new System.Windows.Forms.ErrorProvider(this.components);
			this.mMaxPointsText = new System.Windows.Forms.TextBox();
			this.mOK = new System.Windows.Forms.Button();
			this.mCancel = new System.Windows.Forms.Button();
			this.mAutoCheck = new System.Windows.Forms.CheckBox();
			instructionsLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mError)).BeginInit();
			this.SuspendLayout();
			// 
			// instructionsLabel
			// 
			resources.ApplyResources(instructionsLabel, "theInstructionsLabel");
			instructionsLabel.Name = "theInstructionsLabel";
			// 
			// mError
			// 
			this.mError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.mError.ContainerControl = this;
			// 
			// mMaxPointsText
			// 
			resources.ApplyResources(this.mMaxPointsText, "mMaxPointsText");
			this.mMaxPointsText.Name = "mMaxPointsText";
			// 
			// mOK
			// 
			resources.ApplyResources(this.mOK, "mOK");
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Name = "mOK";
			this.mOK.UseVisualStyleBackColor = true;
			// 
			// mCancel
			// 
			resources.ApplyResources(this.mCancel, "mCancel");
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Name = "mCancel";
			this.mCancel.UseVisualStyleBackColor = true;
			// 
			// mAutoCheck
			// 
			resources.ApplyResources(this.mAutoCheck, "mAutoCheck");
			this.mAutoCheck.Name = "mAutoCheck";
			this.mAutoCheck.UseVisualStyleBackColor = true;
			this.mAutoCheck.CheckedChanged += new System.EventHandler(this.HandleAutoCheckedChanged);
			// 
			// ConvertTrackOptionsForm_t
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.mOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancel;
			this.Controls.Add(this.mAutoCheck);
			this.Controls.Add(this.mCancel);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mMaxPointsText);
			this.Controls.Add(instructionsLabel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConvertTrackOptionsForm_t";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.mError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Dispose of this object's resources.
		/// </summary>
		/// <param name="disposing">true to dispose of
		/// both managed and unmanaged resources.</param>
		protected override void Dispose(bool disposing ) 
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Button mOK;
		private System.Windows.Forms.CheckBox mAutoCheck;
		private System.Windows.Forms.ErrorProvider mError;
		private System.Windows.Forms.TextBox mMaxPointsText;
	}
}
