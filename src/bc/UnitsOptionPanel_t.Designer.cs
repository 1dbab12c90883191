namespace bc
{
	partial class UnitsOptionPanel_t
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitsOptionPanel_t));
			this.mHeadingCombo = new System.Windows.Forms.ComboBox();
			this.mHeadingBox = new System.Windows.Forms.TextBox();
			this.mMeasurementSystemCombo = new System.Windows.Forms.ComboBox();
			this.mCustomTable = new System.Windows.Forms.TableLayoutPanel();
			this.mDistanceLabel = new System.Windows.Forms.Label();
			this.mDistanceCombo = new System.Windows.Forms.ComboBox();
			this.mElevationLabel = new System.Windows.Forms.Label();
			this.mElevationCombo = new System.Windows.Forms.ComboBox();
			this.mDepthLabel = new System.Windows.Forms.Label();
			this.mDepthCombo = new System.Windows.Forms.ComboBox();
			this.mAreaLabel = new System.Windows.Forms.Label();
			this.mAreaCombo = new System.Windows.Forms.ComboBox();
			this.mTempLabel = new System.Windows.Forms.Label();
			this.mTempCombo = new System.Windows.Forms.ComboBox();
			this.mVolumeLabel = new System.Windows.Forms.Label();
			this.mVolumeCombo = new System.Windows.Forms.ComboBox();
			this.mGridCombo = new System.Windows.Forms.ComboBox();
			this.mGridProperties = new System.Windows.Forms.Button();
			this.mDatumCombo = new System.Windows.Forms.ComboBox();
			this.mDatumProperties = new System.Windows.Forms.Button();
			this.theHeadingGroup = new System.Windows.Forms.GroupBox();
			this.theHeadingLayout = new System.Windows.Forms.TableLayoutPanel();
			this.theMeasurementGroup = new System.Windows.Forms.GroupBox();
			this.thePositionGroup = new System.Windows.Forms.GroupBox();
			this.thePositionLayout = new System.Windows.Forms.TableLayoutPanel();
			this.theGridLabel = new System.Windows.Forms.Label();
			this.theDatumLabel = new System.Windows.Forms.Label();
			this.theMainTable = new System.Windows.Forms.TableLayoutPanel();
			this.theHeadingGroup.SuspendLayout();
			this.theHeadingLayout.SuspendLayout();
			this.theMeasurementGroup.SuspendLayout();
			this.mCustomTable.SuspendLayout();
			this.thePositionGroup.SuspendLayout();
			this.thePositionLayout.SuspendLayout();
			this.theMainTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// theHeadingGroup
			// 
			resources.ApplyResources(this.theHeadingGroup, "theHeadingGroup");
			this.theHeadingGroup.Controls.Add(this.theHeadingLayout);
			this.theHeadingGroup.Name = "theHeadingGroup";
			this.theHeadingGroup.TabStop = false;
			// 
			// theHeadingLayout
			// 
			resources.ApplyResources(this.theHeadingLayout, "theHeadingLayout");
			this.theHeadingLayout.Controls.Add(this.mHeadingCombo, 0, 0);
			this.theHeadingLayout.Controls.Add(this.mHeadingBox, 1, 0);
			this.theHeadingLayout.Name = "theHeadingLayout";
			// 
			// mHeadingCombo
			// 
			this.mHeadingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mHeadingCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mHeadingCombo, "mHeadingCombo");
			this.mHeadingCombo.Name = "mHeadingCombo";
			this.mHeadingCombo.SelectedIndexChanged += new System.EventHandler(this.HandleHeadingSelectedIndexChanged);
			// 
			// mHeadingBox
			// 
			this.mHeadingBox.BackColor = System.Drawing.SystemColors.Window;
			this.mHeadingBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this.mHeadingBox, "mHeadingBox");
			this.mHeadingBox.Name = "mHeadingBox";
			this.mHeadingBox.Leave += new System.EventHandler(this.HandleHeadingBoxLeave);
			this.mHeadingBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleHeadingBoxKeyUp);
			this.mHeadingBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleHeadingBoxKeyPress);
			// 
			// theMeasurementGroup
			// 
			resources.ApplyResources(this.theMeasurementGroup, "theMeasurementGroup");
			this.theMeasurementGroup.Controls.Add(this.mMeasurementSystemCombo);
			this.theMeasurementGroup.Controls.Add(this.mCustomTable);
			this.theMeasurementGroup.Name = "theMeasurementGroup";
			this.theMeasurementGroup.TabStop = false;
			// 
			// mMeasurementSystemCombo
			// 
			this.mMeasurementSystemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mMeasurementSystemCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mMeasurementSystemCombo, "mMeasurementSystemCombo");
			this.mMeasurementSystemCombo.Name = "mMeasurementSystemCombo";
			// 
			// mCustomTable
			// 
			resources.ApplyResources(this.mCustomTable, "mCustomTable");
			this.mCustomTable.Controls.Add(this.mDistanceLabel, 0, 0);
			this.mCustomTable.Controls.Add(this.mDistanceCombo, 1, 0);
			this.mCustomTable.Controls.Add(this.mElevationLabel, 0, 1);
			this.mCustomTable.Controls.Add(this.mElevationCombo, 1, 1);
			this.mCustomTable.Controls.Add(this.mDepthLabel, 0, 2);
			this.mCustomTable.Controls.Add(this.mDepthCombo, 1, 2);
			this.mCustomTable.Controls.Add(this.mAreaLabel, 0, 3);
			this.mCustomTable.Controls.Add(this.mAreaCombo, 1, 3);
			this.mCustomTable.Controls.Add(this.mTempLabel, 0, 4);
			this.mCustomTable.Controls.Add(this.mTempCombo, 1, 4);
			this.mCustomTable.Controls.Add(this.mVolumeLabel, 0, 5);
			this.mCustomTable.Controls.Add(this.mVolumeCombo, 1, 5);
			this.mCustomTable.Name = "mCustomTable";
			// 
			// mDistanceLabel
			// 
			resources.ApplyResources(this.mDistanceLabel, "mDistanceLabel");
			this.mDistanceLabel.Name = "mDistanceLabel";
			// 
			// mDistanceCombo
			// 
			this.mDistanceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mDistanceCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mDistanceCombo, "mDistanceCombo");
			this.mDistanceCombo.Name = "mDistanceCombo";
			// 
			// mElevationLabel
			// 
			resources.ApplyResources(this.mElevationLabel, "mElevationLabel");
			this.mElevationLabel.Name = "mElevationLabel";
			// 
			// mElevationCombo
			// 
			this.mElevationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElevationCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mElevationCombo, "mElevationCombo");
			this.mElevationCombo.Name = "mElevationCombo";
			// 
			// mDepthLabel
			// 
			resources.ApplyResources(this.mDepthLabel, "mDepthLabel");
			this.mDepthLabel.Name = "mDepthLabel";
			// 
			// mDepthCombo
			// 
			this.mDepthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mDepthCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mDepthCombo, "mDepthCombo");
			this.mDepthCombo.Name = "mDepthCombo";
			// 
			// mAreaLabel
			// 
			resources.ApplyResources(this.mAreaLabel, "mAreaLabel");
			this.mAreaLabel.Name = "mAreaLabel";
			// 
			// mAreaCombo
			// 
			this.mAreaCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mAreaCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mAreaCombo, "mAreaCombo");
			this.mAreaCombo.Name = "mAreaCombo";
			// 
			// mTempLabel
			// 
			resources.ApplyResources(this.mTempLabel, "mTempLabel");
			this.mTempLabel.Name = "mTempLabel";
			// 
			// mTempCombo
			// 
			this.mTempCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mTempCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mTempCombo, "mTempCombo");
			this.mTempCombo.Name = "mTempCombo";
			// 
			// mVolumeLabel
			// 
			resources.ApplyResources(this.mVolumeLabel, "mVolumeLabel");
			this.mVolumeLabel.Name = "mVolumeLabel";
			// 
			// mVolumeCombo
			// 
			this.mVolumeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mVolumeCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mVolumeCombo, "mVolumeCombo");
			this.mVolumeCombo.Name = "mVolumeCombo";
			// 
			// thePositionGroup
			// 
			resources.ApplyResources(this.thePositionGroup, "thePositionGroup");
			this.thePositionGroup.Controls.Add(this.thePositionLayout);
			this.thePositionGroup.Name = "thePositionGroup";
			this.thePositionGroup.TabStop = false;
			// 
			// thePositionLayout
			// 
			resources.ApplyResources(this.thePositionLayout, "thePositionLayout");
			this.thePositionLayout.Controls.Add(this.theGridLabel, 0, 0);
			this.thePositionLayout.Controls.Add(this.mGridCombo, 1, 0);
			this.thePositionLayout.Controls.Add(this.mGridProperties, 2, 0);
			this.thePositionLayout.Controls.Add(this.theDatumLabel, 0, 1);
			this.thePositionLayout.Controls.Add(this.mDatumCombo, 1, 1);
			this.thePositionLayout.Controls.Add(this.mDatumProperties, 2, 1);
			this.thePositionLayout.Name = "thePositionLayout";
			// 
			// theGridLabel
			// 
			resources.ApplyResources(this.theGridLabel, "theGridLabel");
			this.theGridLabel.Name = "theGridLabel";
			// 
			// mGridCombo
			// 
			resources.ApplyResources(this.mGridCombo, "mGridCombo");
			this.mGridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mGridCombo.FormattingEnabled = true;
			this.mGridCombo.MaximumSize = new System.Drawing.Size(200, 0);
			this.mGridCombo.Name = "mGridCombo";
			// 
			// mGridProperties
			// 
			resources.ApplyResources(this.mGridProperties, "mGridProperties");
			this.mGridProperties.Name = "mGridProperties";
			this.mGridProperties.UseVisualStyleBackColor = true;
			this.mGridProperties.Click += new System.EventHandler(this.HandleGridPropertiesClick);
			// 
			// theDatumLabel
			// 
			resources.ApplyResources(this.theDatumLabel, "theDatumLabel");
			this.theDatumLabel.Name = "theDatumLabel";
			// 
			// mDatumCombo
			// 
			resources.ApplyResources(this.mDatumCombo, "mDatumCombo");
			this.mDatumCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mDatumCombo.FormattingEnabled = true;
			this.mDatumCombo.MaximumSize = new System.Drawing.Size(200, 0);
			this.mDatumCombo.Name = "mDatumCombo";
			this.mDatumCombo.SelectedIndexChanged += new System.EventHandler(this.HandleDatumSelectedIndexChanged);
			// 
			// mDatumProperties
			// 
			resources.ApplyResources(this.mDatumProperties, "mDatumProperties");
			this.mDatumProperties.Name = "mDatumProperties";
			this.mDatumProperties.UseVisualStyleBackColor = true;
			this.mDatumProperties.Click += new System.EventHandler(this.HandleDatumPropertiesClick);
			// 
			// theMainTable
			// 
			resources.ApplyResources(this.theMainTable, "theMainTable");
			this.theMainTable.Controls.Add(this.theHeadingGroup, 0, 0);
			this.theMainTable.Controls.Add(this.theMeasurementGroup, 0, 1);
			this.theMainTable.Controls.Add(this.thePositionGroup, 0, 2);
			this.theMainTable.Name = "theMainTable";
			// 
			// UnitsOptionPanel_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theMainTable);
			this.Name = "UnitsOptionPanel_t";
			this.theHeadingGroup.ResumeLayout(false);
			this.theHeadingGroup.PerformLayout();
			this.theHeadingLayout.ResumeLayout(false);
			this.theHeadingLayout.PerformLayout();
			this.theMeasurementGroup.ResumeLayout(false);
			this.theMeasurementGroup.PerformLayout();
			this.mCustomTable.ResumeLayout(false);
			this.mCustomTable.PerformLayout();
			this.thePositionGroup.ResumeLayout(false);
			this.thePositionGroup.PerformLayout();
			this.thePositionLayout.ResumeLayout(false);
			this.thePositionLayout.PerformLayout();
			this.theMainTable.ResumeLayout(false);
			this.theMainTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private void InitializeMeasurementGroup()
		{
			mMeasurementSystemCombo.ValueMember = "Self";
			mMeasurementSystemCombo.DataSource = mMeasurementOptions.MeasurementSystemSource;
			mMeasurementSystemCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "MeasurementSystem", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mAreaCombo.ValueMember = "Self";
			mAreaCombo.DataSource = mMeasurementOptions.AreaSource;
			mAreaCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "Area", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mAreaCombo.DataBindings.Add("Enabled", mMeasurementOptions, "AreaEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mAreaLabel.DataBindings.Add("Enabled", mMeasurementOptions, "AreaEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mDepthCombo.ValueMember = "Self";
			mDepthCombo.DataSource = mMeasurementOptions.DepthSource;
			mDepthCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "Depth", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mDepthCombo.DataBindings.Add("Enabled", mMeasurementOptions, "DepthEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mDepthLabel.DataBindings.Add("Enabled", mMeasurementOptions, "DepthEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mDistanceCombo.ValueMember = "Self";
			mDistanceCombo.DataSource = mMeasurementOptions.DistanceSource;
			mDistanceCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "Distance", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mDistanceCombo.DataBindings.Add("Enabled", mMeasurementOptions, "DistanceEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mDistanceLabel.DataBindings.Add("Enabled", mMeasurementOptions, "DistanceEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mElevationCombo.ValueMember = "Self";
			mElevationCombo.DataSource = mMeasurementOptions.ElevationSource;
			mElevationCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "Elevation", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mElevationCombo.DataBindings.Add("Enabled", mMeasurementOptions, "ElevationEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mElevationLabel.DataBindings.Add("Enabled", mMeasurementOptions, "ElevationEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mTempCombo.ValueMember = "Self";
			mTempCombo.DataSource = mMeasurementOptions.TemperatureSource;
			mTempCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "Temperature", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mTempCombo.DataBindings.Add("Enabled", mMeasurementOptions, "TemperatureEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mTempLabel.DataBindings.Add("Enabled", mMeasurementOptions, "TemperatureEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			mVolumeCombo.ValueMember = "Self";
			mVolumeCombo.DataSource = mMeasurementOptions.LiquidVolumeSource;
			mVolumeCombo.DataBindings.Add("SelectedValue", mMeasurementOptions, "LiquidVolume", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mVolumeCombo.DataBindings.Add("Enabled", mMeasurementOptions, "LiquidVolumeEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			mVolumeLabel.DataBindings.Add("Enabled", mMeasurementOptions, "LiquidVolumeEnabled", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			
			Module1.FitDropDownWidth(mMeasurementSystemCombo);
			Module1.FitDropDownWidth(mAreaCombo);
			Module1.FitDropDownWidth(mDepthCombo);
			Module1.FitDropDownWidth(mDistanceCombo);
			Module1.FitDropDownWidth(mElevationCombo);
			Module1.FitDropDownWidth(mTempCombo);
			Module1.FitDropDownWidth(mVolumeCombo);
		}

		#endregion
		private System.Windows.Forms.ComboBox mHeadingCombo;
		private System.Windows.Forms.TextBox mHeadingBox;
		private System.Windows.Forms.ComboBox mMeasurementSystemCombo;

		private System.Windows.Forms.TableLayoutPanel mCustomTable;
		private System.Windows.Forms.Label mAreaLabel;
		private System.Windows.Forms.ComboBox mAreaCombo;
		private System.Windows.Forms.Label mDistanceLabel;
		private System.Windows.Forms.ComboBox mDistanceCombo;
		private System.Windows.Forms.Label mElevationLabel;
		private System.Windows.Forms.ComboBox mElevationCombo;
		private System.Windows.Forms.Label mDepthLabel;
		private System.Windows.Forms.ComboBox mDepthCombo;
		private System.Windows.Forms.Label mTempLabel;
		private System.Windows.Forms.ComboBox mTempCombo;
		private System.Windows.Forms.Label mVolumeLabel;
		private System.Windows.Forms.ComboBox mVolumeCombo;
		private System.Windows.Forms.ComboBox mGridCombo;
		private System.Windows.Forms.Button mGridProperties;
		private System.Windows.Forms.ComboBox mDatumCombo;
		private System.Windows.Forms.Button mDatumProperties;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox theHeadingGroup;
		private System.Windows.Forms.TableLayoutPanel theHeadingLayout;
		private System.Windows.Forms.GroupBox theMeasurementGroup;
		private System.Windows.Forms.GroupBox thePositionGroup;
		private System.Windows.Forms.TableLayoutPanel thePositionLayout;
		private System.Windows.Forms.Label theGridLabel;
		private System.Windows.Forms.Label theDatumLabel;
		private System.Windows.Forms.TableLayoutPanel theMainTable;
		private System.Windows.Forms.ToolTip mToolTip;
	}
}
