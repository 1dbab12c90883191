using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// The filling of the settings: the sonar view types to choose from, the colour schemes of the
  /// chosen type, and the gain controls read from the active sonar settings, again at each start
  /// of the playback.
  /// </summary>
  partial class SonarSettings_t
  {
    public SonarSettings_t()
    {
      InitializeComponent();

      mSonarViewTypeComboBox.Items.Add(new l.SonarDisplaySelectionItem_t(Module1.GetResManager2().GetString("Beam View"), snr.SonarDisplayType_t.BeamDisplay));
      mSonarViewTypeComboBox.Items.Add(new l.SonarDisplaySelectionItem_t(Module1.GetResManager2().GetString("Target Tracking View"), snr.SonarDisplayType_t.TargetTrackingDisplay));
      mSonarViewTypeComboBox.Items.Add(new l.SonarDisplaySelectionItem_t(Module1.GetResManager2().GetString("Beam and Target Tracking View"), snr.SonarDisplayType_t.BothDisplay));

      ReadSettings();
      Register();
    }

    /// <summary>
    /// Shows the settings as the playback starts with them.
    /// </summary>
    void HandleSonarPlaybackStart()
    {
      Unregister();
      ReadSettings();
      Register();
    }

    unsafe void HandleColorSchemeComboIndexChanged(object sender, System.EventArgs e)
    {
      if (mColorSchemeComboBox.SelectedIndex >= 0) {
        Module1.SetSonarColorScheme(Module1.GetActiveSonarSettings(), mColorSchemeComboBox.SelectedIndex);
      }
    }

    /// <summary>
    /// Lists the colour schemes of the view type chosen, with the one of the settings selected;
    /// the box is disabled when the type has none. Selecting it stores the same scheme again.
    /// </summary>
    unsafe void InitColorSchemes()
    {
      mColorSchemeComboBox.Items.Clear();
      foreach (string lScheme in Module1.GetSonarColorSchemes(Module1.GetPlaybackController().MainDisplayType())) {
        mColorSchemeComboBox.Items.Add(lScheme);
      }
      int lSelected = Module1.GetSonarColorScheme(Module1.GetActiveSonarSettings());
      if (lSelected >= 0 && lSelected < mColorSchemeComboBox.Items.Count) {
        mColorSchemeComboBox.SelectedIndex = lSelected;
      }
      mColorSchemeComboBox.Enabled = mColorSchemeComboBox.Items.Count > 0;
    }

    /// <summary>
    /// The controls take the values of the active sonar settings and the playback's view type.
    /// Called with the handlers detached.
    /// </summary>
    unsafe void ReadSettings()
    {
      snr.Settings_t* lSettings = Module1.GetActiveSonarSettings();
      mColorGainTrackBar.Value = Math.Max(mColorGainTrackBar.Minimum, Math.Min(mColorGainTrackBar.Maximum, (int)Module1.GetColorGain(lSettings)));
      mGainTrackBar.Value = Math.Max(mGainTrackBar.Minimum, Math.Min(mGainTrackBar.Maximum, (int)Module1.GetManualGain(lSettings)));
      bool lManual = Module1.GetGainMode(lSettings) == snr.Settings_t.GainMode_t.cManualGain;
      mManualGainButton.Checked = lManual;
      mAutoGainButton.Checked = !lManual;
      mGainTrackBar.Enabled = lManual;

      snr.SonarDisplayType_t lType = Module1.GetPlaybackController().MainDisplayType();
      for (int i = 0; i < mSonarViewTypeComboBox.Items.Count; ++i) {
        if (((l.SonarDisplaySelectionItem_t)mSonarViewTypeComboBox.Items[i]).GetDisplayType() == lType) {
          mSonarViewTypeComboBox.SelectedIndex = i;
        }
      }

      InitColorSchemes();
    }
  }
}
