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
			// Setting ValueMember made each choice show its value (Self); it shows its name.
			foreach (ComboBox lCombo in new ComboBox[] { mMeasurementSystemCombo, mAreaCombo, mDepthCombo, mDistanceCombo, mElevationCombo, mTempCombo, mVolumeCombo })
			{
				lCombo.DisplayMember = "Name";
			}
			mMeasurementOptions.PropertyChanged += new PropertyChangedEventHandler(HandleMeasurementOptionsChanged);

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
			mDatumProperties.Visible = mDatumCombo.SelectedItem != null && lDatum == Datums_t.eUserDatum;
			mGridCombo.SelectedIndexChanged += new EventHandler(HandleGridSelectedIndexChanged);
			HandleGridSelectedIndexChanged(mGridCombo, EventArgs.Empty);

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
		/// Mono's bindings don't follow PropertyChanged: the measurement controls read their
		/// choices again (a system sets the units and enables their lists or not).
		/// </summary>
		private void HandleMeasurementOptionsChanged(object sender, PropertyChangedEventArgs e)
		{
			foreach (Control lControl in theMeasurementGroup.Controls)
			{
				ReadBindings(lControl);
			}
		}

		private static void ReadBindings(Control aControl)
		{
			foreach (Binding lBinding in aControl.DataBindings)
			{
				lBinding.ReadValue();
			}
			foreach (Control lChild in aControl.Controls)
			{
				ReadBindings(lChild);
			}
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
		/// The grid properties are those of the grid chosen in the list: the user grid, the Lon0
		/// grid's central longitude, or the Loran TD chain and stations; other grids have none.
		/// </summary>
		private void HandleGridSelectedIndexChanged(object sender, EventArgs e)
		{
			Grids_t lGrid = SelectedGrid();
			mGridProperties.Enabled = lGrid == Grids_t.eUserGrid || lGrid == Grids_t.eLon0Grid || lGrid == Grids_t.eLoranTD;
		}

		private Grids_t SelectedGrid()
		{
			return mGridCombo.SelectedItem == null ? Grids_t.eDegreesMinutes : (Grids_t)mGridTypes[mGridCombo.SelectedItem.ToString()];
		}

		/// <summary>
		/// Edits a copy of the chosen grid's settings in its dialog; after OK with a change, the
		/// copy goes into the settings.
		/// </summary>
		private unsafe void HandleGridPropertiesClick(object sender, EventArgs e)
		{
			Settings_t* lSettings = Module1.GetSettings();
			bool lChanged = false;
			switch (SelectedGrid())
			{
				case Grids_t.eUserGrid:
					UserGrid_t* lSettingsGrid = Module1.GetUserGrid(lSettings);
					UserGrid_t* lCopy = (UserGrid_t*)Module1.NewZeroedBlock((uint)sizeof(UserGrid_t));
					Buffer.MemoryCopy(lSettingsGrid, lCopy, sizeof(UserGrid_t), sizeof(UserGrid_t));
					using (UserGridDialog_t lDialog = new UserGridDialog_t(FindForm(), lCopy))
					{
						if (lDialog.ShowDialog(FindForm()) == DialogResult.OK && lDialog.Modified)
						{
							Buffer.MemoryCopy(lCopy, lSettingsGrid, sizeof(UserGrid_t), sizeof(UserGrid_t));
							lChanged = true;
						}
					}
					break;
				case Grids_t.eLon0Grid:
					Lon0Grid_t* lLon0Grid = Module1.GetSettingsLon0Grid(lSettings);
					using (Lon0Dialog_t lDialog = new Lon0Dialog_t(FindForm(), Module1.GetUserGridLon0((UserGrid_t*)lLon0Grid)))
					{
						if (lDialog.ShowDialog(FindForm()) == DialogResult.OK && lDialog.Modified)
						{
							double lLon0 = lDialog.Lon0;
							Module1.SetLon0GridLon0(lLon0Grid, &lLon0);
							lChanged = true;
						}
					}
					break;
				case Grids_t.eLoranTD:
					LoranTD_t* lLoranTd = Module1.GetSettingsLoranTd(lSettings);
					LoranTD_t* lLoranCopy = (LoranTD_t*)Module1.NewZeroedBlock(4u);
					Module1.AssignLoranTd(lLoranCopy, lLoranTd);
					using (LoranTDDialog_t lDialog = new LoranTDDialog_t(FindForm(), lLoranCopy))
					{
						if (lDialog.ShowDialog(FindForm()) == DialogResult.OK && lDialog.Modified)
						{
							Module1.AssignLoranTd(lLoranTd, lLoranCopy);
							lChanged = true;
						}
					}
					break;
			}
			if (lChanged)
			{
				Module1.GetGeoSettingsEvents().OnSettingsChanged();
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
