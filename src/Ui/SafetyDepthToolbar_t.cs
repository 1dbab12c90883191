/*
 * A toolbar with a label and a drop-down of depth levels, both created disabled. Units and
 * selection updates rebuild the list through InitDepthCombo, while display-settings updates only
 * reselect through UpdateSelectedIndex. Choosing an item passes its DepthLevel to the shared
 * ROAMDisplaySettings_t instance.
 */
using DepthTag_t = u.DepthTag_t;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using clr;
using Charts;

namespace Ui
{
	/// <summary>
	/// This toolbar provides controls to adjust the level of depth shading safety for a raster chart.
	/// The chart is shaded from depth zero to this safety level, for a mariners' reference in safety of navigation
	/// </summary>
	partial class SafetyDepthToolbar_t : ToolStrip
	{
		public void UnitsUpdated()
		{
			InitDepthCombo();
		}

		public void UpdateSelection()
		{
			InitDepthCombo();
		}

		public void DetailLevelUpdated()
		{
		}

		public void DisplaySettingsUpdated()
		{
			UpdateSelectedIndex();
		}

		private readonly RasterSelectionObserver_t mSelectionObserver;
		private readonly DisplaySettingsObserver_t mDisplaySettingsObserver;


		private void InitializeComponent()
		{
			this.mLabel = new System.Windows.Forms.ToolStripLabel();
			this.mSafetyDepthCombo = new System.Windows.Forms.ToolStripComboBox();
			this.SuspendLayout();
			// 
			// mLabel
			// 
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(30, 25);
			this.mLabel.Text = HotworkBe.LngGetString ("Safety Shading");
			this.mLabel.Enabled = false;
			// 
			// mSafetyDepthCombo
			// 
			this.mSafetyDepthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mSafetyDepthCombo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mSafetyDepthCombo.Name = "mSafetyDepthCombo";
			this.mSafetyDepthCombo.Enabled = false;
			this.mSafetyDepthCombo.Size = new System.Drawing.Size(70, 25);
			this.mSafetyDepthCombo.ToolTipText = HotworkBe.LngGetString ("Select a safety shading level");
			this.mSafetyDepthCombo.SelectedIndexChanged += new System.EventHandler(this.HandleDepthIndexChanged);
			// 
			// this
			// 
			this.Dock = System.Windows.Forms.DockStyle.None;
			this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mLabel,
			this.mSafetyDepthCombo});
			this.Name = "SafetyDepthToolbar_t";
			this.Size = new System.Drawing.Size(500, 25);
			this.Visible = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private unsafe void HandleDepthIndexChanged(object sender, EventArgs e)
		{
			DepthTag_t depthTag = null;
			// Items that are not DepthTag_t give null here, so the safety level is left unchanged.
			depthTag = mSafetyDepthCombo.SelectedItem as DepthTag_t;
			if (depthTag != null)
			{
				ROAMDisplaySettings_t.get().SetSafetyLevel(depthTag.DepthLevel);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The nested finally blocks make sure base disposal and both observers still run
				// if an earlier step throws.
				try
				{
					Destroy();
				}
				finally
				{
					try
					{
						base.Dispose( disposing );
					}
					finally
					{
						try
						{
							((IDisposable)mDisplaySettingsObserver).Dispose();
						}
						finally
						{
							((IDisposable)mSelectionObserver).Dispose();
						}
					}
				}
			}
			else
			{
				// On the finalizer path the observers are not touched.
				base.Dispose(disposing);
			}
		}

		private System.Windows.Forms.ToolStripLabel mLabel;
		private System.Windows.Forms.ToolStripComboBox mSafetyDepthCombo;
	}
}
