using System.ComponentModel;
using System.Windows.Forms;

using Native;

namespace bc
{
	internal class ChartPropertiesPage_t : UserControl, PropertiesControlIntf_t
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TableLayoutPanel mTableLayout;
		private System.Windows.Forms.Label mLocationLabel;
		private System.Windows.Forms.Label mProductNameLabel;
		private System.Windows.Forms.Label mCopyrightsLabel;
		private System.Windows.Forms.ListBox mRestrictionsList;
		private System.Windows.Forms.Label mRestrictionsLabel;

		public ChartPropertiesPage_t()
		{
			bool bLayoutSuspended = false;
			try
			{
				// If InitializeComponent throws, the flag stays false, and the finally disposes
				// the partly built control before the exception leaves the constructor.
				InitializeComponent();
				bLayoutSuspended = true;
			}
			finally
			{
				if(!bLayoutSuspended)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Shows the chart card: its name and the device it is on. The product's copyrights and
		/// restrictions come from the map product's own data, which this card does not carry, so
		/// those stay empty.
		/// </summary>
		public void Display(MapDevice_t aDevice)
		{
			mProductNameLabel.Text = aDevice.Name;
			mLocationLabel.Text = aDevice.DeviceName;
			mCopyrightsLabel.Text = string.Empty;
			mRestrictionsList.Items.Clear();
		}

		public virtual void HideProperties()
		{
		}

		private void ReleaseManagedResources()
		{
			if(components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On explicit dispose the designer container is released first. The finally makes
			// base.Dispose run even if that throws.
			if( disposing )
			{
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;
			System.Windows.Forms.TableLayoutPanel theMainLayout = null;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPropertiesPage_t));
			mTableLayout = new System.Windows.Forms.TableLayoutPanel();
			mProductNameLabel = new System.Windows.Forms.Label();
			mLocationLabel = new System.Windows.Forms.Label();
			mCopyrightsLabel = new System.Windows.Forms.Label();
			mRestrictionsLabel = new System.Windows.Forms.Label();
			mRestrictionsList = new System.Windows.Forms.ListBox();
			theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			theMainLayout.SuspendLayout();
			this.mTableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainLayout
			// 
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(this.mTableLayout, 0, 0);
			theMainLayout.Name = "theMainLayout";
			// 
			// mTableLayout
			// 
			resources.ApplyResources(this.mTableLayout, "mTableLayout");
			this.mTableLayout.Controls.Add(this.mProductNameLabel, 0, 0);
			this.mTableLayout.Controls.Add(this.mLocationLabel, 0, 1);
			this.mTableLayout.Controls.Add(this.mCopyrightsLabel, 0, 2);
			this.mTableLayout.Controls.Add(this.mRestrictionsLabel, 0, 3);
			this.mTableLayout.Controls.Add(this.mRestrictionsList, 0, 4);
			this.mTableLayout.Name = "mTableLayout";
			// 
			// mProductNameLabel
			// 
			resources.ApplyResources(this.mProductNameLabel, "mProductNameLabel");
			this.mProductNameLabel.Name = "mProductNameLabel";
			// 
			// mLocationLabel
			// 
			resources.ApplyResources(this.mLocationLabel, "mLocationLabel");
			this.mLocationLabel.Name = "mLocationLabel";
			// 
			// mCopyrightsLabel
			// 
			resources.ApplyResources(this.mCopyrightsLabel, "mCopyrightsLabel");
			this.mCopyrightsLabel.Name = "mCopyrightsLabel";
			// 
			// mRestrictionsLabel
			// 
			resources.ApplyResources(this.mRestrictionsLabel, "mRestrictionsLabel");
			this.mRestrictionsLabel.Name = "mRestrictionsLabel";
			// 
			// mRestrictionsList
			// 
			this.mRestrictionsList.FormattingEnabled = true;
			resources.ApplyResources(this.mRestrictionsList, "mRestrictionsList");
			this.mRestrictionsList.Name = "mRestrictionsList";
			// 
			// ChartPropertiesPage_t
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(theMainLayout);
			this.Name = "ChartPropertiesPage_t";
			theMainLayout.ResumeLayout(false);
			this.mTableLayout.ResumeLayout(false);
			this.mTableLayout.PerformLayout();
			this.ResumeLayout(false);

		}
		
		#endregion
	}
}
