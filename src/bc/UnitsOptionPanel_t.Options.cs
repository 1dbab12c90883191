namespace bc
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using geo;

	/// <summary>
	/// The panel's construction from the current settings (heading, units, grid and datum) and
	/// their application on OK (UpdateAppOptions), with the grid and datum properties dialogs.
	/// </summary>
	internal partial class UnitsOptionPanel_t
	{
		public unsafe UnitsOptionPanel_t() : base()
		{
			mToolTip = new ToolTip();
			mMeasurementOptions = new MeasurementOptions_t();

			// Every control field is null until InitializeComponent creates it.
			InitializeComponent();
			InitializeMeasurementGroup();

			Settings_t* lSettings = Module1.GetSettings();

			// Heading: the engine's headings by name; the variation box takes the user's
			// variation for the heading that uses it.
			foreach (string lName in Module1.GetHeadingNames())
			{
				mHeadingCombo.Items.Add(lName);
			}
			mHeadingCombo.SelectedItem = Module1.GetSettingsHeadingName(lSettings);
			mMagneticVariation = Module1.GetUserMagneticVariation(lSettings);
			mHeadingBox.Text = MagneticVariationString(mMagneticVariation);
			mHeadingBox.Enabled = mHeadingCombo.SelectedItem != null && Module1.HeadingTakesUserVariation(mHeadingCombo.SelectedItem.ToString());
			mHeadingBox.Validating += new CancelEventHandler(HandleHeadingBoxValidating);
			mHeadingBox.Validated += new EventHandler(HandleHeadingBoxValidated);

			// Grid and datum: the names are the keys of mGridTypes / mDatumTypes.
			mGridTypes = Module1.GetGridTypes();
			Grids_t lGrid = Module1.GetSettingsGridKind(lSettings);
			foreach (string lName in mGridTypes.Keys)
			{
				mGridCombo.Items.Add(lName);
				if ((Grids_t)mGridTypes[lName] == lGrid)
				{
					mGridCombo.SelectedItem = lName;
				}
			}

			mDatumTypes = Module1.GetDatumTypes();
			Datums_t lDatum = Module1.GetDatumKind(Module1.GetSettingsDatum(lSettings));
			foreach (string lName in mDatumTypes.Keys)
			{
				mDatumCombo.Items.Add(lName);
				if ((Datums_t)mDatumTypes[lName] == lDatum)
				{
					mDatumCombo.SelectedItem = lName;
				}
			}
			mDatumProperties.Visible = mDatumCombo.SelectedItem != null;

			Module1.FitDropDownWidth(mGridCombo);
			Module1.FitDropDownWidth(mDatumCombo);
		}

		/// <summary>
		/// Stores the heading, the units, the grid and the datum; an invalid magnetic variation
		/// for the heading that takes it keeps the dialog open.
		/// </summary>
		public override unsafe void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
		{
			string lHeading = mHeadingCombo.SelectedItem == null ? null : mHeadingCombo.SelectedItem.ToString();
			if (lHeading != null && Module1.HeadingTakesUserVariation(lHeading) && !ValidateUserMagneticVariation())
			{
				InvalidFormatWarning();
				e.Cancel = true;
				return;
			}

			mat.Units_t* lUnits = Module1.GetUnitsSettings();
			Module1.SetAreaUnits(lUnits, mMeasurementOptions.Area);
			Module1.SetDepthUnits(lUnits, mMeasurementOptions.Depth);
			Module1.SetDistanceUnits(lUnits, mMeasurementOptions.Distance);
			Module1.SetElevationUnits(lUnits, mMeasurementOptions.Elevation);
			Module1.SetTemperatureUnits(lUnits, mMeasurementOptions.Temperature);
			Module1.SetLiquidVolumeUnits(lUnits, mMeasurementOptions.LiquidVolume);

			Settings_t* lSettings = Module1.GetSettings();
			if (lHeading != null)
			{
				Module1.SelectSettingsHeading(lSettings, lHeading, mMagneticVariation);
			}
			if (mGridCombo.SelectedItem != null)
			{
				Module1.SelectSettingsGrid(lSettings, (Grids_t)mGridTypes[mGridCombo.SelectedItem.ToString()]);
			}
			if (mDatumCombo.SelectedItem != null)
			{
				Module1.SelectSettingsDatum(lSettings, (Datums_t)mDatumTypes[mDatumCombo.SelectedItem.ToString()]);
			}

			Native.Singleton_t<UnitsEvents_t>.Instance.OnUnitsUpdated();
			Module1.GetGeoSettingsEvents().OnSettingsChanged();
		}

		/// <summary>
		/// The variation box is for the heading that takes the user's magnetic variation only.
		/// </summary>
		private void HandleHeadingSelectedIndexChanged(object sender, EventArgs e)
		{
			mHeadingBox.Enabled = mHeadingCombo.SelectedItem != null && Module1.HeadingTakesUserVariation(mHeadingCombo.SelectedItem.ToString());
			if (!mHeadingBox.Enabled)
			{
				mToolTip.Hide(mHeadingBox);
			}
		}

		/// <summary>
		/// Edits a copy of the user grid; after OK with a change, the copy goes into the settings.
		/// </summary>
		private unsafe void HandleGridPropertiesClick(object sender, EventArgs e)
		{
			UserGrid_t* lSettingsGrid = Module1.GetUserGrid(Module1.GetSettings());
			UserGrid_t* lCopy = (UserGrid_t*)Module1.NewZeroedBlock((uint)sizeof(UserGrid_t));
			Buffer.MemoryCopy(lSettingsGrid, lCopy, sizeof(UserGrid_t), sizeof(UserGrid_t));
			using (UserGridDialog_t lDialog = new UserGridDialog_t(FindForm(), lCopy))
			{
				if (lDialog.ShowDialog(FindForm()) == DialogResult.OK && lDialog.Modified)
				{
					Buffer.MemoryCopy(lCopy, lSettingsGrid, sizeof(UserGrid_t), sizeof(UserGrid_t));
					Module1.GetGeoSettingsEvents().OnSettingsChanged();
				}
			}
		}

		/// <summary>
		/// Edits a copy of the user datum, when the settings have one; after OK with a change, the
		/// copy's values go into the settings.
		/// </summary>
		private unsafe void HandleDatumPropertiesClick(object sender, EventArgs e)
		{
			UserDatum_t* lCopy = Module1.CopySettingsUserDatum(Module1.GetSettings());
			if (lCopy == null)
			{
				return;
			}
			using (UserDatumDialog_t lDialog = new UserDatumDialog_t(FindForm(), lCopy))
			{
				if (lDialog.ShowDialog(FindForm()) == DialogResult.OK && lDialog.Modified)
				{
					Module1.SetSettingsUserDatum(Module1.GetSettings(), lCopy);
					Module1.GetGeoSettingsEvents().OnSettingsChanged();
				}
			}
		}
	}
}
