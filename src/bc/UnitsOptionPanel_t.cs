/*
 * Supplies the title, icon and description for the measurement option page, and handles typing of
 * the magnetic variation into the heading box. Key presses are filtered so that an E or W comes
 * first, followed by digits and at most one dot. Rejected keys bring up a warning tooltip under
 * the box, and accepted keys hide it. Picking a datum shows the properties button only when that
 * datum's kind matches the kind of the datum in the current settings.
 */
namespace bc
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;

	using geo;

	internal partial class UnitsOptionPanel_t : OptionPanel_t
	{
		#region Public Properties
		/// <summary>
		/// The same options object that the measurement combos and labels are bound to in
		/// InitializeMeasurementGroup.
		/// </summary>
		public MeasurementOptions_t MeasurementOptions {
			get { return mMeasurementOptions; }
		}
		
		public override string Description {
			get {
				return Module1.GetResManager2().GetString("Change the unit measurement");
			}
		}
		
		public override Image Icon {
			get { return Module1.GetResManager2().Image("MeasurementPanelIcon"); }
		}
		
		public override string Text {
			get { return Module1.GetResManager2().GetString("Measurement"); }
		}
		#endregion
		
		#region Private Message handlers
		
		private void InvalidFormatWarning()
		{
			mToolTip.ToolTipIcon = ToolTipIcon.Warning;
			// The letters E and W are passed in as format arguments rather than written into the
			// resource text.
			mToolTip.ToolTipTitle = string.Format(Module1.GetResManager2().GetString("Missing E or W"), "E", "W");
			mToolTip.Show(string.Format(Module1.GetResManager2().GetString("E.g. E12.4"), "E12.4"), mHeadingBox, 6000);
		}
		
		private void InvalidInputWarning()
		{
			mToolTip.ToolTipIcon = ToolTipIcon.Warning;
			mToolTip.ToolTipTitle = Module1.GetResManager2().GetString("Invalid value for degrees");
			mToolTip.Show(string.Format(Module1.GetResManager2().GetString("E.g. E12.4"), "E12.4"), mHeadingBox, 6000);
		}
		
		private void OutOfRangeWarning()
		{
			mToolTip.ToolTipIcon = ToolTipIcon.Warning;
			mToolTip.ToolTipTitle = Module1.GetResManager2().GetString("Invalid value for degrees");
			mToolTip.Show(Module1.GetResManager2().GetString("Value must be between 0 and 180"), mHeadingBox, 6000);
		}
		
		private void HandleHeadingBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !ValidateUserMagneticVariation();
		}
		
		private void HandleHeadingBoxValidated(object sender, System.EventArgs e)
		{
			mHeadingBox.Text = MagneticVariationString(mMagneticVariation);
		}
		
		private void HandleHeadingBoxLeave(object sender, System.EventArgs e)
		{
			// A warning is shown here only for empty text or a single character; longer invalid
			// text leaves without one.
			if (!ValidateUserMagneticVariation()) {
				if (string.IsNullOrEmpty(mHeadingBox.Text)) {
					InvalidFormatWarning();
				} else if (mHeadingBox.Text.Length == 1) {
					InvalidInputWarning();
				}
			}
		}
		
		private void HandleHeadingBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox box = null;
			box = (TextBox)sender;
			e.Handled = true;
			
			// The first branch covers the first character: the box is empty, the text is selected
			// from position 0, or the caret is at 0 and there is no E or W yet. Only E, e, W, w or
			// control keys pass there. Otherwise digits, control keys and a single dot at position
			// 2 or later pass, so typing "E12.4" is accepted key by key.
			if (string.IsNullOrEmpty(box.Text) || (box.SelectionStart == 0 &&
			    box.SelectionLength > 0) || (box.SelectionStart == 0 && !box.Text.Contains("E") &&
			    !box.Text.Contains("W")))
			{
				if (e.KeyChar == 'E' || e.KeyChar == 'e' || e.KeyChar == 'W' || e.KeyChar == 'w' || char.IsControl(e.KeyChar)) {
					e.Handled = false;
				}
			}
			else if ((e.KeyChar == '.' && box.SelectionStart >= 2 && !box.Text.Contains(".")) || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)) {
				e.Handled = false;
			}
			
			// A rejected key warns about format if the box is empty, and about input otherwise.
			if (e.Handled) {
				if (string.IsNullOrEmpty(box.Text)) {
					InvalidFormatWarning();
				} else {
					InvalidInputWarning();
				}
			} else {
				mToolTip.Hide(box);
			}
		}
		
		private void HandleHeadingBoxKeyUp(object sender, KeyEventArgs e)
		{
			ValidateUserMagneticVariation();
		}

		private unsafe void HandleDatumSelectedIndexChanged(object sender, EventArgs e)
		{
			string name = null;
			name = mDatumCombo.SelectedItem.ToString();
			// Display names map to datum kinds through mDatumTypes, so a name missing from it
			// throws KeyNotFoundException.
			Datums_t type = (Datums_t)mDatumTypes[name];
			mDatumProperties.Visible = (type == Module1.GetDatumKind(Module1.GetSettingsDatum(Module1.GetSettings())));
		}
		
		/// <summary>
		/// The sign becomes the prefix and the value keeps one decimal: -12.4 gives "W12.4" and 0.0
		/// gives "E0.0".
		/// </summary>
		private string MagneticVariationString(double aMagVar)
		{
			string sc = null;
			if (aMagVar >= 0.0) {
				sc = "E";
			} else {
				aMagVar *= -1.0;
				sc = "W";
			}
			return(sc + aMagVar.ToString("0.0"));
		}
		#endregion
		#region Private Member variables
		/// <summary>
		/// Map display names to kind values stored as int; mDatumTypes values are cast back to
		/// Datums_t.
		/// </summary>
		private Dictionary<string, int> mGridTypes;
		private Dictionary<string, int> mDatumTypes;
		private MeasurementOptions_t mMeasurementOptions;
		private double mMagneticVariation;
		#endregion
	}
}
