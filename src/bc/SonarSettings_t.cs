/*
 * A settings panel whose controls write to the active sonar settings through Module1: colour
 * scheme, colour gain, gain mode, manual gain and sonar view type. InitializeComponent builds the
 * layout but attaches no handlers; Register attaches all of them and Unregister detaches the same
 * set. The slider handlers detach everything while they write, so no handler here runs during that
 * write. The colour gain slider spans -127 to 127 and the manual gain slider 0 to 255, which match
 * the sbyte and byte the setters take.
 */
using System;
using System.Windows.Forms;

namespace bc
{
  partial class SonarSettings_t : UserControl
  {
    /// <summary>
    /// No events are wired here, so the controls do nothing until Register is called.
    /// </summary>
    protected void InitializeComponent()
    {
      System.Windows.Forms.TableLayoutPanel theMainLayout;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SonarSettings_t));
      this.mColorSchemeComboBox = new System.Windows.Forms.ComboBox();
      this.mColorSchemeLabel = new System.Windows.Forms.Label();
      this.mColorGainLabel = new System.Windows.Forms.Label();
      this.mColorGainTrackBar = new System.Windows.Forms.TrackBar();
      this.mGainTrackBar = new System.Windows.Forms.TrackBar();
      this.mAutoGainButton = new System.Windows.Forms.RadioButton();
      this.mManualGainButton = new System.Windows.Forms.RadioButton();
      this.mGainLabel = new System.Windows.Forms.Label();
      this.mSonarViewTypeComboBox = new System.Windows.Forms.ComboBox();
      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theMainLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mColorGainTrackBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGainTrackBar)).BeginInit();
      System.Windows.Forms.TableLayoutPanel gainModeLayout = new System.Windows.Forms.TableLayoutPanel();
      gainModeLayout.SuspendLayout();
      this.SuspendLayout();
      //
      // theMainLayout
      //
      resources.ApplyResources(theMainLayout, "theMainLayout");
      theMainLayout.Controls.Add(this.mColorSchemeComboBox, 1, 0);
      theMainLayout.Controls.Add(this.mColorSchemeLabel, 0, 0);
      theMainLayout.Controls.Add(this.mColorGainLabel, 0, 3);
      theMainLayout.Controls.Add(this.mColorGainTrackBar, 1, 3);
      theMainLayout.Controls.Add(this.mGainTrackBar, 1, 2);
      theMainLayout.Controls.Add(gainModeLayout, 1, 1);
      theMainLayout.Controls.Add(this.mGainLabel, 0, 1);
      theMainLayout.Controls.Add(this.mSonarViewTypeComboBox, 0, 4);
      theMainLayout.Name = "theMainLayout";
      //
      // mColorSchemeComboBox
      //
      resources.ApplyResources(this.mColorSchemeComboBox, "mColorSchemeComboBox");
      this.mColorSchemeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mColorSchemeComboBox.FormattingEnabled = true;
      this.mColorSchemeComboBox.Name = "mColorSchemeComboBox";
      //
      // mColorSchemeLabel
      //
      resources.ApplyResources(this.mColorSchemeLabel, "mColorSchemeLabel");
      this.mColorSchemeLabel.Name = "mColorSchemeLabel";
      //
      // mColorGainLabel
      //
      resources.ApplyResources(this.mColorGainLabel, "mColorGainLabel");
      this.mColorGainLabel.Name = "mColorGainLabel";
      //
      // mColorGainTrackBar
      //
      resources.ApplyResources(this.mColorGainTrackBar, "mColorGainTrackBar");
      this.mColorGainTrackBar.LargeChange = 8;
      this.mColorGainTrackBar.Maximum = 127;
      this.mColorGainTrackBar.Minimum = -127;
      this.mColorGainTrackBar.Name = "mColorGainTrackBar";
      this.mColorGainTrackBar.TickFrequency = 10;
      this.mColorGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      //
      // mGainTrackBar
      //
      resources.ApplyResources(this.mGainTrackBar, "mGainTrackBar");
      this.mGainTrackBar.Maximum = 255;
      this.mGainTrackBar.Minimum = 0;
      this.mGainTrackBar.Name = "mGainTrackBar";
      this.mGainTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
      //
      // gainModeLayout
      //
      resources.ApplyResources(gainModeLayout, "theGainModeLayout");
      gainModeLayout.Controls.Add(this.mAutoGainButton, 0, 0);
      gainModeLayout.Controls.Add(this.mManualGainButton, 1, 0);
      gainModeLayout.Name = "theGainModeLayout";
      //
      // mAutoGainButton
      //
      resources.ApplyResources(this.mAutoGainButton, "mAutoGainButton");
      this.mAutoGainButton.Name = "mAutoGainButton";
      this.mAutoGainButton.TabStop = true;
      this.mAutoGainButton.UseVisualStyleBackColor = true;
      //
      // mManualGainButton
      //
      resources.ApplyResources(this.mManualGainButton, "mManualGainButton");
      this.mManualGainButton.Name = "mManualGainButton";
      this.mManualGainButton.TabStop = true;
      this.mManualGainButton.UseVisualStyleBackColor = true;
      //
      // mGainLabel
      //
      resources.ApplyResources(this.mGainLabel, "mGainLabel");
      this.mGainLabel.Name = "mGainLabel";
      //
      // mSonarViewTypeComboBox
      //
      resources.ApplyResources(this.mSonarViewTypeComboBox, "mSonarViewTypeComboBox");
      theMainLayout.SetColumnSpan(this.mSonarViewTypeComboBox, 2);
      this.mSonarViewTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mSonarViewTypeComboBox.FormattingEnabled = true;
      this.mSonarViewTypeComboBox.Name = "mSonarViewTypeComboBox";
      //
      // SonarSettings_t
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(theMainLayout);
      this.Name = "SonarSettings_t";
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mColorGainTrackBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mGainTrackBar)).EndInit();
      gainModeLayout.ResumeLayout(false);
      gainModeLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// The slider range -127..127 always fits an sbyte; for example, a value of -40 is passed as
    /// -40.
    /// </summary>
    unsafe void HandleColorGainSliderValueChanged(object sender, System.EventArgs e)
    {
      Unregister();
      Module1.SetColorGain(Module1.GetActiveSonarSettings(), Convert.ToSByte(mColorGainTrackBar.Value));
      Register();
    }

    /// <summary>
    /// The range 0..255 always fits a byte.
    /// </summary>
    unsafe void HandleGainSliderValueChanged(object sender, System.EventArgs e)
    {
      Unregister();
      Module1.SetManualGain(Module1.GetActiveSonarSettings(), Convert.ToByte(mGainTrackBar.Value));
      Register();
    }

    /// <summary>
    /// Both radios raise CheckedChanged on a switch, so this runs twice. Each run reads the manual
    /// radio, so both give the same mode. The gain slider is usable only in manual mode.
    /// </summary>
    unsafe void HandleGainModeChanged(object sender, System.EventArgs e)
    {
      mGainTrackBar.Enabled = mManualGainButton.Checked;
      snr.Settings_t.GainMode_t mode = mManualGainButton.Checked ? snr.Settings_t.GainMode_t.cManualGain : snr.Settings_t.GainMode_t.cAutoGain;
      Module1.SetGainMode(Module1.GetActiveSonarSettings(), mode);
    }

    void HandleSonarViewChanged(object sender, System.EventArgs e)
    {
      // Reads the selected item and uses its display type for the playback controller.
      // InitColorSchemes then refreshes the schemes for the new view.
      l.SonarDisplaySelectionItem_t display = mSonarViewTypeComboBox.Items[mSonarViewTypeComboBox.SelectedIndex] as l.SonarDisplaySelectionItem_t;
      Module1.GetPlaybackController().ChangeSonarViewSelection(display.GetDisplayType());
      InitColorSchemes();
    }

    /// <summary>
    /// Every call adds one more subscription to each event, so calls must alternate with
    /// Unregister.
    /// </summary>
    void Register()
    {
      Module1.GetPlaybackController().SonarPlaybackStart += new SonarPlaybackController_t.SonarPlaybackStartHandler_t(HandleSonarPlaybackStart);
      mColorSchemeComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleColorSchemeComboIndexChanged);
      mColorGainTrackBar.ValueChanged += new System.EventHandler(this.HandleColorGainSliderValueChanged);
      mGainTrackBar.ValueChanged += new System.EventHandler(this.HandleGainSliderValueChanged);
      mAutoGainButton.CheckedChanged += new System.EventHandler(this.HandleGainModeChanged);
      mManualGainButton.CheckedChanged += new System.EventHandler(this.HandleGainModeChanged);
      mSonarViewTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleSonarViewChanged);
    }

    void Unregister()
    {
      Module1.GetPlaybackController().SonarPlaybackStart -= new SonarPlaybackController_t.SonarPlaybackStartHandler_t(HandleSonarPlaybackStart);
      mColorSchemeComboBox.SelectedIndexChanged -= new System.EventHandler(this.HandleColorSchemeComboIndexChanged);
      mColorGainTrackBar.ValueChanged -= new System.EventHandler(this.HandleColorGainSliderValueChanged);
      mGainTrackBar.ValueChanged -= new System.EventHandler(this.HandleGainSliderValueChanged);
      mAutoGainButton.CheckedChanged -= new System.EventHandler(this.HandleGainModeChanged);
      mManualGainButton.CheckedChanged -= new System.EventHandler(this.HandleGainModeChanged);
      mSonarViewTypeComboBox.SelectedIndexChanged -= new System.EventHandler(this.HandleSonarViewChanged);
    }

    private System.Windows.Forms.ComboBox mColorSchemeComboBox;
    private System.Windows.Forms.TrackBar mColorGainTrackBar;
    private System.Windows.Forms.Label mColorSchemeLabel;
    private System.Windows.Forms.Label mColorGainLabel;
    private System.Windows.Forms.Label mGainLabel;
    private System.Windows.Forms.TrackBar mGainTrackBar;
    private System.Windows.Forms.RadioButton mAutoGainButton;
    private System.Windows.Forms.RadioButton mManualGainButton;
    private System.Windows.Forms.ComboBox mSonarViewTypeComboBox;
    private System.ComponentModel.Container components;

    #region IDisposable Members
    /// <summary>
    /// Disposes the designer components before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing == true) {
        try {
          if (components != null) {
            components.Dispose();
          }
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        base.Dispose(false);
      }
    }
    #endregion
  }
}
