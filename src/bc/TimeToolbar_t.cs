/*
 * Tool strip whose button opens the tide prediction time dialog through Module1, with its tooltip
 * taken from the resource manager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using bc;
using Native;

namespace bc
{
	internal class TimeToolbar_t : ToolStrip
	{
		private ToolStripButton mTimeButton;
		private ToolStripSeparator mToolStripSeparator2;

		public TimeToolbar_t()
		{
			try {
				InitializeComponent();

				mTimeButton.ToolTipText = Module1.GetResManager().GetString( "Set Tide Prediction Time" );

			    mToolStripSeparator2.Visible = false;
				// InitializeComponent creates these items but never adds them, so they are
				// inserted here at the front, with the separator hidden.
				Items.Insert(0, mTimeButton);
				Items.Insert(1, mToolStripSeparator2);
			} catch {
				base.Dispose( true );
				throw;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeToolbar_t));
			this.mTimeButton = new System.Windows.Forms.ToolStripButton();
			this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SuspendLayout();
			// 
			// mTimeButton
			// 
			this.mTimeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources( this.mTimeButton, "mTimeButton" );
			this.mTimeButton.Name = "mTimeButton";
			this.mTimeButton.Click += new System.EventHandler(this.HandleTimeButtonClicked);
			// 
			// mToolStripSeparator2
			// 
			this.mToolStripSeparator2.Name = "mToolStripSeparator2";
			resources.ApplyResources( this.mToolStripSeparator2, "mToolStripSeparator2" );
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "mTideToolStrip";
			this.ResumeLayout( false );
		}

		private void HandleTimeButtonClicked(object sender, EventArgs e)
		{
			Module1.GetTideDialogViewerInstance().Show();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool aDisposing) {
			if ( aDisposing ) {
				try {
				} finally {
					base.Dispose( true );
				}
			} else {
				{
					base.Dispose( false );
				}
			}
		}
	}
}
