/*
 * Builds an options page that mirrors eleven on/off chart feature settings into checkboxes, and a
 * safety contour depth into a text box with a unit label. The constructor reads each setting
 * through Module1. UpdateAppOptions writes them back when the dialog commits, and cancels the
 * commit if the contour text does not parse. A handler on the units event singleton keeps the
 * contour text and its label in the current depth unit, and Dispose detaches that handler again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using mat;

namespace bc
{
	partial class ChartOptionPanel_t : OptionPanel_t
	{
		private System.Windows.Forms.ComboBox mNavaidTypeComboBox;
		private Native.NumericTextBox_t mSafetyContour;
		private System.Windows.Forms.Label mSafetyContourUnit;
		private System.Windows.Forms.CheckBox mChartBordersCheckBox;
		private System.Windows.Forms.CheckBox mSpotDepthsCheckBox;
		private System.Windows.Forms.CheckBox mDemShadingCheckbox;
		private System.Windows.Forms.CheckBox mTideLevelCurrentArrowCheckbox;
		private System.Windows.Forms.CheckBox mLandPoisCheckBox;
		private System.Windows.Forms.CheckBox mLightSectorsCheckBox;
		private System.Windows.Forms.CheckBox mNavaidCheckBox;
		private System.Windows.Forms.CheckBox mPhotoPointsCheckBox;
		private System.Windows.Forms.CheckBox mServicePointsCheckBox;
		private System.Windows.Forms.CheckBox mTideStationsCheckBox;
		private System.Windows.Forms.CheckBox mCurrentStationsCheckBox;

		private System.Windows.Forms.ToolTip mToolTip;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Contour depth as Module1 stores it. It is turned into display text only in
		/// UpdateSafetyContourTextBox, so a unit change can reformat it without a lossy round trip
		/// through the text box.
		/// </summary>
		private double mSafetyContourValue;
		private DepthUnits_t mDepthUnits;
		/// <summary>
		/// When set, ReleasePanel detaches HandleUnitsOptionChanged from it and clears it.
		/// </summary>
		private UnitsOptionsBroadcastIntf_t mUnitsOptionsBroadcaster;

		/// <summary>
		/// Shows the chart features the map draws and the safety contour, in the user's depth
		/// units; unit changes made elsewhere are followed.
		/// </summary>
		public unsafe ChartOptionPanel_t()
		{
			bool constructed = false;
			try
			{
				InitializeComponent();
				mSafetyContourValue = Module1.GetChartSafetyContour();
				// Starting depth unit; both units handlers replace it later.
				mDepthUnits = Module1.GetDepthUnits(Module1.GetUnitsSettings());
				mUnitsOptionsBroadcaster = null;

				mChartBordersCheckBox.Checked = Module1.GetChartFeature("ChartBorders");
				mSpotDepthsCheckBox.Checked = Module1.GetChartFeature("SpotDepths");
				mDemShadingCheckbox.Checked = Module1.GetChartFeature("DemShading");
				mTideLevelCurrentArrowCheckbox.Checked = Module1.GetChartFeature("TideLevelCurrentArrows");
				mLandPoisCheckBox.Checked = Module1.GetChartFeature("LandPois");
				mLightSectorsCheckBox.Checked = Module1.GetChartFeature("LightSectors");
				mNavaidCheckBox.Checked = Module1.GetChartFeature("Navaids");
				mPhotoPointsCheckBox.Checked = Module1.GetChartFeature("PhotoPoints");
				mServicePointsCheckBox.Checked = Module1.GetChartFeature("ServicePoints");
				mTideStationsCheckBox.Checked = Module1.GetChartFeature("TideStations");
				mCurrentStationsCheckBox.Checked = Module1.GetChartFeature("CurrentStations");
				// The map names no navaid symbol styles (map.NavaidType_t holds none), so there is
				// nothing to choose.
				mNavaidTypeComboBox.Enabled = mNavaidTypeComboBox.Items.Count > 0;
				UpdateSafetyContourTextBox();

				// Subscribing is the last step that can throw, so a failed construction never
				// leaves this handler attached.
				Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					// Runs only when a step above threw. It releases the base control while the
					// exception keeps propagating.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Writes the chosen features back; a safety contour that is no depth keeps the dialog
		/// open.
		/// </summary>
		public override void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
		{
			Module1.SetChartFeature("ChartBorders", mChartBordersCheckBox.Checked);
			Module1.SetChartFeature("SpotDepths", mSpotDepthsCheckBox.Checked);
			Module1.SetChartFeature("DemShading", mDemShadingCheckbox.Checked);
			Module1.SetChartFeature("TideLevelCurrentArrows", mTideLevelCurrentArrowCheckbox.Checked);
			Module1.SetChartFeature("LandPois", mLandPoisCheckBox.Checked);
			Module1.SetChartFeature("LightSectors", mLightSectorsCheckBox.Checked);
			Module1.SetChartFeature("Navaids", mNavaidCheckBox.Checked);
			Module1.SetChartFeature("PhotoPoints", mPhotoPointsCheckBox.Checked);
			Module1.SetChartFeature("ServicePoints", mServicePointsCheckBox.Checked);
			Module1.SetChartFeature("TideStations", mTideStationsCheckBox.Checked);
			Module1.SetChartFeature("CurrentStations", mCurrentStationsCheckBox.Checked);
			// Control.Visible is also false while a parent is hidden. In InitializeComponent the
			// contour box, its label and its layout all start hidden, so validation happens only
			// once they are shown.
			if (mSafetyContour.Visible)
			{
				double meters;
				if (Module1.ParseDepth(mSafetyContour.Text, out meters))
				{
					mSafetyContourValue = meters;
					Module1.SetChartSafetyContour(meters);
				}
				else
				{
					// The feature settings above are already written at this point, so a bad depth
					// keeps the dialog open without undoing checkbox changes.
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The safety contour as the user's depth text; the unit label names the depth unit.
		/// </summary>
		private void UpdateSafetyContourTextBox()
		{
			// FormatDepth receives only the stored value, while the label text comes from
			// mDepthUnits, which the units handlers keep current.
			mSafetyContour.Text = Module1.FormatDepth(mSafetyContourValue);
			mSafetyContourUnit.Text = Module1.GetUnitName(mDepthUnits);
		}

		/// <summary>
		/// Ends the unit subscriptions, then releases the designer's components.
		/// </summary>
		private void ReleasePanel()
		{
			// A new delegate instance still removes the earlier one, because delegate equality
			// compares target and method.
			Native.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			if (mUnitsOptionsBroadcaster != null)
			{
				mUnitsOptionsBroadcaster.UnitsOptionsChanged -= new UnitsOptionsChangedHandler_t(HandleUnitsOptionChanged);
				mUnitsOptionsBroadcaster = null;
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		public override string Description
		{
			get
			{
				// The resource lookup key is the English text itself.
				string description = Module1.GetResManager().GetString("Configure the features to be displayed");

				return description;
			}
		}

		public override Image Icon
		{
			get
			{
				Image image = Module1.GetResManager().Image("ChartOptionPanelIcon");

				return image;
			}
		}

		public override string Text
		{
			get
			{
				string name = Module1.GetResManager().GetString("Chart Features");

				return name;
			}
		}

		/// <summary>
		/// Lays out the appearance group in row 0, display features in row 1 and symbols in row 2.
		/// The layout stays suspended until every control is added.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel theMainTable = null;
			System.Windows.Forms.TableLayoutPanel theSymbolsTable = null;
			System.Windows.Forms.TableLayoutPanel theAppearanceTable = null;
			System.Windows.Forms.Label theNavaidTypeLabel = null;
			System.Windows.Forms.Label theSafetyContourLabel = null;
			System.Windows.Forms.FlowLayoutPanel theSafetyContourLayout = null;
			System.Windows.Forms.GroupBox theSymbolsGroup = null;
			System.Windows.Forms.GroupBox theAppearanceGroup = null;
			System.Windows.Forms.GroupBox theDisplayFeaturesGroup = null;
			System.Windows.Forms.TableLayoutPanel theFeatureTable = null;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartOptionPanel_t));
			this.mLandPoisCheckBox = new System.Windows.Forms.CheckBox();
			this.mLightSectorsCheckBox = new System.Windows.Forms.CheckBox();
			this.mCurrentStationsCheckBox = new System.Windows.Forms.CheckBox();
			this.mTideStationsCheckBox = new System.Windows.Forms.CheckBox();
			this.mServicePointsCheckBox = new System.Windows.Forms.CheckBox();
			this.mPhotoPointsCheckBox = new System.Windows.Forms.CheckBox();
			this.mNavaidCheckBox = new System.Windows.Forms.CheckBox();
			this.mNavaidTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mSafetyContour = new Native.NumericTextBox_t();
			this.mSafetyContourUnit = new System.Windows.Forms.Label();
			this.mSpotDepthsCheckBox = new System.Windows.Forms.CheckBox();
			this.mChartBordersCheckBox = new System.Windows.Forms.CheckBox();
			this.mDemShadingCheckbox = new System.Windows.Forms.CheckBox();
			this.mTideLevelCurrentArrowCheckbox = new System.Windows.Forms.CheckBox();
			theMainTable = new System.Windows.Forms.TableLayoutPanel();
			theSymbolsGroup = new System.Windows.Forms.GroupBox();
			theSymbolsTable = new System.Windows.Forms.TableLayoutPanel();
			theAppearanceGroup = new System.Windows.Forms.GroupBox();
			theAppearanceTable = new System.Windows.Forms.TableLayoutPanel();
			theNavaidTypeLabel = new System.Windows.Forms.Label();
			theSafetyContourLabel = new System.Windows.Forms.Label();
			theSafetyContourLayout = new System.Windows.Forms.FlowLayoutPanel();
			theDisplayFeaturesGroup = new System.Windows.Forms.GroupBox();
			theFeatureTable = new System.Windows.Forms.TableLayoutPanel();
			theMainTable.SuspendLayout();
			theSymbolsGroup.SuspendLayout();
			theSymbolsTable.SuspendLayout();
			theAppearanceGroup.SuspendLayout();
			theAppearanceTable.SuspendLayout();
			theSafetyContourLayout.SuspendLayout();
			theDisplayFeaturesGroup.SuspendLayout();
			theFeatureTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainTable
			// 
			resources.ApplyResources(theMainTable, "theMainTable");
			theMainTable.Controls.Add(theSymbolsGroup, 0, 2);
			theMainTable.Controls.Add(theAppearanceGroup, 0, 0);
			theMainTable.Controls.Add(theDisplayFeaturesGroup, 0, 1);
			theMainTable.Name = "theMainTable";
			// 
			// theSymbolsGroup
			// 
			resources.ApplyResources(theSymbolsGroup, "theSymbolsGroup");
			theSymbolsGroup.Controls.Add(theSymbolsTable);
			theSymbolsGroup.Name = "theSymbolsGroup";
			theSymbolsGroup.TabStop = false;
			// 
			// theSymbolsTable
			// 
			resources.ApplyResources(theSymbolsTable, "theSymbolsTable");
			theSymbolsTable.Controls.Add(this.mLandPoisCheckBox, 0, 0);
			theSymbolsTable.Controls.Add(this.mLightSectorsCheckBox, 0, 1);
			theSymbolsTable.Controls.Add(this.mCurrentStationsCheckBox, 0, 6);
			theSymbolsTable.Controls.Add(this.mTideStationsCheckBox, 0, 5);
			theSymbolsTable.Controls.Add(this.mServicePointsCheckBox, 0, 4);
			theSymbolsTable.Controls.Add(this.mPhotoPointsCheckBox, 0, 3);
			theSymbolsTable.Controls.Add(this.mNavaidCheckBox, 0, 2);
			theSymbolsTable.Name = "theSymbolsTable";
			// 
			// mLandPoisCheckBox
			// 
			resources.ApplyResources(this.mLandPoisCheckBox, "mLandPoisCheckBox");
			this.mLandPoisCheckBox.Name = "mLandPoisCheckBox";
			this.mLandPoisCheckBox.UseVisualStyleBackColor = true;
			// 
			// mLightSectorsCheckBox
			// 
			resources.ApplyResources(this.mLightSectorsCheckBox, "mLightSectorsCheckBox");
			this.mLightSectorsCheckBox.Name = "mLightSectorsCheckBox";
			this.mLightSectorsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mCurrentStationsCheckBox
			// 
			resources.ApplyResources(this.mCurrentStationsCheckBox, "mCurrentStationsCheckBox");
			this.mCurrentStationsCheckBox.Name = "mCurrentStationsCheckBox";
			this.mCurrentStationsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mTideStationsCheckBox
			// 
			resources.ApplyResources(this.mTideStationsCheckBox, "mTideStationsCheckBox");
			this.mTideStationsCheckBox.Name = "mTideStationsCheckBox";
			this.mTideStationsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mServicePointsCheckBox
			// 
			resources.ApplyResources(this.mServicePointsCheckBox, "mServicePointsCheckBox");
			this.mServicePointsCheckBox.Name = "mServicePointsCheckBox";
			this.mServicePointsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mPhotoPointsCheckBox
			// 
			resources.ApplyResources(this.mPhotoPointsCheckBox, "mPhotoPointsCheckBox");
			this.mPhotoPointsCheckBox.Name = "mPhotoPointsCheckBox";
			this.mPhotoPointsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mNavaidCheckBox
			// 
			resources.ApplyResources(this.mNavaidCheckBox, "mNavaidCheckBox");
			this.mNavaidCheckBox.Name = "mNavaidCheckBox";
			this.mNavaidCheckBox.UseVisualStyleBackColor = true;
			// 
			// theAppearanceGroup
			// 
			resources.ApplyResources(theAppearanceGroup, "theAppearanceGroup");
			theAppearanceGroup.Controls.Add(theAppearanceTable);
			theAppearanceGroup.Name = "theAppearanceGroup";
			theAppearanceGroup.TabStop = false;
			// 
			// theAppearanceTable
			// 
			resources.ApplyResources(theAppearanceTable, "theAppearanceTable");
			theAppearanceTable.Controls.Add(this.mNavaidTypeComboBox, 1, 0);
			theAppearanceTable.Controls.Add(theNavaidTypeLabel, 0, 0);
			theAppearanceTable.Controls.Add(theSafetyContourLabel, 0, 1);
			theAppearanceTable.Controls.Add(theSafetyContourLayout, 1, 1);
			theAppearanceTable.Name = "theAppearanceTable";
			// 
			// mNavaidTypeComboBox
			// 
			this.mNavaidTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mNavaidTypeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mNavaidTypeComboBox, "mNavaidTypeComboBox");
			this.mNavaidTypeComboBox.Name = "mNavaidTypeComboBox";
			// 
			// theNavaidTypeLabel
			// 
			resources.ApplyResources(theNavaidTypeLabel, "theNavaidTypeLabel");
			theNavaidTypeLabel.Name = "theNavaidTypeLabel";
			// 
			// theSafetyContourLabel
			// 
			resources.ApplyResources(theSafetyContourLabel, "theSafetyContourLabel");
			theSafetyContourLabel.Name = "theSafetyContourLabel";
			theSafetyContourLabel.Visible = false;
			// 
			// theSafetyContourLayout
			// 
			resources.ApplyResources(theSafetyContourLayout, "theSafetyContourLayout");
			theSafetyContourLayout.Controls.Add(this.mSafetyContour);
			theSafetyContourLayout.Controls.Add(this.mSafetyContourUnit);
			theSafetyContourLayout.Name = "theSafetyContourLayout";
			theSafetyContourLayout.Visible = false;
			// 
			// mSafetyContour
			// 
			resources.ApplyResources(this.mSafetyContour, "mSafetyContour");
			this.mSafetyContour.Name = "mSafetyContour";
			this.mSafetyContour.Visible = false;
			// 
			// mSafetyContourUnit
			// 
			resources.ApplyResources(this.mSafetyContourUnit, "mSafetyContourUnit");
			this.mSafetyContourUnit.Name = "mSafetyContourUnit";
			this.mSafetyContourUnit.Visible = false;
			// 
			// theDisplayFeaturesGroup
			// 
			resources.ApplyResources(theDisplayFeaturesGroup, "theDisplayFeaturesGroup");
			theDisplayFeaturesGroup.Controls.Add(theFeatureTable);
			theDisplayFeaturesGroup.Name = "theDisplayFeaturesGroup";
			theDisplayFeaturesGroup.TabStop = false;
			// 
			// theFeatureTable
			// 
			resources.ApplyResources(theFeatureTable, "theFeatureTable");
			theFeatureTable.Controls.Add(this.mSpotDepthsCheckBox, 0, 1);
			theFeatureTable.Controls.Add(this.mChartBordersCheckBox, 0, 0);
			theFeatureTable.Controls.Add(this.mDemShadingCheckbox, 0, 2);
			theFeatureTable.Controls.Add(this.mTideLevelCurrentArrowCheckbox, 0, 3);
			theFeatureTable.Name = "theFeatureTable";
			// 
			// mSpotDepthsCheckBox
			// 
			resources.ApplyResources(this.mSpotDepthsCheckBox, "mSpotDepthsCheckBox");
			this.mSpotDepthsCheckBox.Name = "mSpotDepthsCheckBox";
			this.mSpotDepthsCheckBox.UseVisualStyleBackColor = true;
			// 
			// mChartBordersCheckBox
			// 
			resources.ApplyResources(this.mChartBordersCheckBox, "mChartBordersCheckBox");
			this.mChartBordersCheckBox.Name = "mChartBordersCheckBox";
			this.mChartBordersCheckBox.UseVisualStyleBackColor = true;
			// 
			// mDemShadingCheckbox
			// 
			resources.ApplyResources(this.mDemShadingCheckbox, "mDemShadingCheckbox");
			this.mDemShadingCheckbox.Name = "mDemShadingCheckbox";
			this.mDemShadingCheckbox.UseVisualStyleBackColor = true;
			// 
			// mTideLevelCurrentArrowCheckbox
			// 
			resources.ApplyResources(this.mTideLevelCurrentArrowCheckbox, "mTideLevelCurrentArrowCheckbox");
			this.mTideLevelCurrentArrowCheckbox.Name = "mTideLevelCurrentArrowCheckbox";
			this.mTideLevelCurrentArrowCheckbox.UseVisualStyleBackColor = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theMainTable);
			this.Name = "ChartOptionPanel_t";
			theMainTable.ResumeLayout(false);
			theMainTable.PerformLayout();
			theSymbolsGroup.ResumeLayout(false);
			theSymbolsGroup.PerformLayout();
			theSymbolsTable.ResumeLayout(false);
			theSymbolsTable.PerformLayout();
			theAppearanceGroup.ResumeLayout(false);
			theAppearanceGroup.PerformLayout();
			theAppearanceTable.ResumeLayout(false);
			theAppearanceTable.PerformLayout();
			theSafetyContourLayout.ResumeLayout(false);
			theSafetyContourLayout.PerformLayout();
			theDisplayFeaturesGroup.ResumeLayout(false);
			theDisplayFeaturesGroup.PerformLayout();
			theFeatureTable.ResumeLayout(false);
			theFeatureTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void HandleUnitsOptionChanged(AreaUnits_t aAreaUnits, DepthUnits_t aDepthUnits, DistUnitsTypes_t aDistUnits, ElevationUnits_t aElevationUnits, LiquidVolumeUnits_t aVolumeUnits, TemperatureUnits_t aTempUnits, WeightUnitsTypes_t aWeightUnits, PressureUnits_t aPressureUnits)
		{
			/* Update safety contour report units */
			if (mDepthUnits != aDepthUnits)
			{
				mDepthUnits = aDepthUnits;
				UpdateSafetyContourTextBox();
			}
		}

		private unsafe void HandleUnitsUpdated()
		{
			/* Update safety contour report units */
			var theAppPrefs = Module1.GetUnitsSettings();
			// Rereads the settings and reformats without comparing, because this event carries no
			// unit values.
			mDepthUnits = Module1.GetDepthUnits(theAppPrefs);
			UpdateSafetyContourTextBox();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					// Inside try so that base.Dispose runs even if unsubscribing or disposing the
					// components throws.
					ReleasePanel();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path, ReleasePanel is skipped, since the event singleton and
				// components are managed objects that must not be touched there.
				base.Dispose(false);
			}
		}
	}
}
