using DepthTag_t = u.DepthTag_t;
using System;
using Charts;

namespace Ui
{
	partial class SafetyDepthToolbar_t
	{
		/// <summary>
		/// Builds the toolbar, has the display settings tell it of changes and fills the depth list.
		/// </summary>
		public SafetyDepthToolbar_t()
		{
			InitializeComponent();
			mSelectionObserver = new RasterSelectionObserver_t(this);
			mDisplaySettingsObserver = new DisplaySettingsObserver_t(this);
			ROAMDisplaySettings_t.get().AddObserver(mDisplaySettingsObserver);
			InitDepthCombo();
		}

		/// <summary>
		/// Fills the combo with the depth levels of the selected raster charts, in the current
		/// units, and selects the current safety level. Without levels the toolbar is disabled.
		/// </summary>
		private void InitDepthCombo()
		{
			mSafetyDepthCombo.SelectedIndexChanged -= HandleDepthIndexChanged;
			mSafetyDepthCombo.Items.Clear();
			foreach (double lDepth in Module1.GetRasterSafetyDepths())
			{
				mSafetyDepthCombo.Items.Add(new DepthTag_t(lDepth, Module1.FormatDepth(lDepth)));
			}
			mSafetyDepthCombo.SelectedIndexChanged += HandleDepthIndexChanged;

			bool lHasDepths = (mSafetyDepthCombo.Items.Count > 0);
			mLabel.Enabled = lHasDepths;
			mSafetyDepthCombo.Enabled = lHasDepths;
			UpdateSelectedIndex();
		}

		/// <summary>
		/// Selects the entry of the current safety level, or none; selecting it sets nothing back.
		/// </summary>
		private void UpdateSelectedIndex()
		{
			double lLevel = ROAMDisplaySettings_t.get().SafetyLevel;
			int lIndex = -1;
			for (int i = 0; i < mSafetyDepthCombo.Items.Count; i++)
			{
				DepthTag_t lTag = mSafetyDepthCombo.Items[i] as DepthTag_t;
				if (lTag != null && lTag.DepthLevel == lLevel)
				{
					lIndex = i;
				}
			}
			mSafetyDepthCombo.SelectedIndexChanged -= HandleDepthIndexChanged;
			mSafetyDepthCombo.SelectedIndex = lIndex;
			mSafetyDepthCombo.SelectedIndexChanged += HandleDepthIndexChanged;
		}

		/// <summary>
		/// Stops the display settings from telling this toolbar of changes and lets go of the
		/// depth list, before the toolbar and its observers go.
		/// </summary>
		private void Destroy()
		{
			ROAMDisplaySettings_t.get().RemoveObserver(mDisplaySettingsObserver);
			mSafetyDepthCombo.SelectedIndexChanged -= HandleDepthIndexChanged;
			mSafetyDepthCombo.Items.Clear();
		}
	}
}
