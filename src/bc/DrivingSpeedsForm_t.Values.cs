using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  internal partial class DrivingSpeedsForm_t
  {
    const double MetersPerStatuteMile = 1609.344;
    const double MetersPerNauticalMile = 1852.0;

    /// <summary>
    /// Metres in one unit of the speed unit (per hour) that mDistUnits names: nautical miles
    /// (knots), statute miles (mph) or kilometres (km/h).
    /// </summary>
    private double MetersPerSpeedUnit()
    {
      string lName = mDistUnits.ToString();
      if (lName.IndexOf("Nautical", StringComparison.OrdinalIgnoreCase) >= 0)
      {
        return MetersPerNauticalMile;
      }
      foreach (string lWord in new string[] { "Statute", "Mile", "Feet", "Foot", "Yard" })
      {
        if (lName.IndexOf(lWord, StringComparison.OrdinalIgnoreCase) >= 0)
        {
          return MetersPerStatuteMile;
        }
      }
      return 1000.0;
    }

    private string SpeedUnitLabel()
    {
      double lMeters = MetersPerSpeedUnit();
      return Module1.GetResManager2().GetString(lMeters == MetersPerNauticalMile ? "kt" : (lMeters == MetersPerStatuteMile ? "mph" : "km/h"));
    }

    /// <summary>
    /// Reads the speeds shown, in the current unit per hour, into mSpeedList in metres per second,
    /// residential first (the order of mControlList).
    /// </summary>
    private void GetControlValues()
    {
      double lFactor = MetersPerSpeedUnit() / 3600.0;
      mSpeedList.Clear();
      foreach (NumericUpDown lControl in mControlList)
      {
        mSpeedList.Add((double)lControl.Value * lFactor);
      }
    }

    /// <summary>
    /// Shows the speeds of mSpeedList in the current unit per hour, kept within each control's
    /// range; controls without a speed in the list keep their value.
    /// </summary>
    private void SetControlValues()
    {
      double lFactor = 3600.0 / MetersPerSpeedUnit();
      for (int lIndex = 0; lIndex < mControlList.Count && lIndex < mSpeedList.Count; lIndex++)
      {
        NumericUpDown lControl = mControlList[lIndex];
        decimal lValue = (decimal)Math.Round(mSpeedList[lIndex] * lFactor);
        lControl.Value = Math.Min(lControl.Maximum, Math.Max(lControl.Minimum, lValue));
      }
    }

    private void UpdateUnitLabels()
    {
      string lLabel = SpeedUnitLabel();
      mResidentialUnits.Text = lLabel;
      mCollectorUnits.Text = lLabel;
      mOtherUnits.Text = lLabel;
      mMajorUnits.Text = lLabel;
      mInterstateUnits.Text = lLabel;
    }

    /// <summary>
    /// Puts back the route calculation's default speeds (residential first); the change counts as
    /// a user change.
    /// </summary>
    private void HandleResetClicked(object sender, EventArgs e)
    {
      List<double> lDefaults = Module1.GetDefaultDrivingSpeeds();
      if (lDefaults.Count == 0)
      {
        return;
      }
      mSpeedList.Clear();
      foreach (double lSpeed in lDefaults)
      {
        mSpeedList.Add(lSpeed);
      }
      SetControlValues();
      mModified = true;
    }
  }
}
