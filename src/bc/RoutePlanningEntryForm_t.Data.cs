using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The values of the entry: the leg's names, and the fuel, layover and speed choices of the
    /// point the leg leaves from. The speed and fuel boxes hold the base units their bounds are
    /// set in (metres per second, litres; SetupControls).
    /// </summary>
    internal partial class RoutePlanningEntryForm_t
    {
        /// <summary>
        /// Shows the point and its leg, and selects the choices the point has: fuel on board when
        /// fuel was entered there, a layover when one was, the other speed when a speed was.
        /// </summary>
        private void MoveDataToControls()
        {
            mWaypointName.Text = mRoutePlanningWaypointFrom.Name;
            mLegFromName.Text = mRoutePlanningWaypointFrom.Name;
            mLegToName.Text = mRoutePlanningWaypointTo != null ? mRoutePlanningWaypointTo.Name : string.Empty;

            if (mRoutePlanningWaypointFrom.FuelAdded)
            {
                mFuelOnBoardTextBox.Value = ClampToBox(mFuelOnBoardTextBox, mRoutePlanningWaypointFrom.FuelInTankAtDeparture);
                mFuelOnBoardRadioButton.Checked = true;
            }
            else
            {
                mFuelNoChangesRadioButton.Checked = true;
            }
            mFuelOnBoardTextBox.Enabled = mFuelOnBoardRadioButton.Checked;

            if (mRoutePlanningWaypointFrom.IsLayover)
            {
                mLayoverDurationRadioButton.Checked = true;
            }
            else
            {
                mLayoverNoneRadioButton.Checked = true;
            }

            if (mRoutePlanningWaypointFrom.SpeedChanged)
            {
                mSpeedTextBox.Value = ClampToBox(mSpeedTextBox, mRoutePlanningWaypointFrom.SpeedToNextPoint);
                mOtherSpeedRadioButton.Checked = true;
            }
            else
            {
                mBoatSpeedRadioButton.Checked = true;
            }
            mSpeedTextBox.Enabled = mOtherSpeedRadioButton.Checked;
        }

        /// <summary>
        /// Checks the entered numbers and writes them to the point: false (the dialog stays open)
        /// while a box that its choice uses holds a number outside its bounds.
        /// </summary>
        private bool UpdateWaypointData()
        {
            if (mFuelOnBoardRadioButton.Checked && !IsWithinBox(mFuelOnBoardTextBox))
            {
                mFuelOnBoardTextBox.Focus();
                return false;
            }
            if (mOtherSpeedRadioButton.Checked && !IsWithinBox(mSpeedTextBox))
            {
                mSpeedTextBox.Focus();
                return false;
            }

            if (mFuelOnBoardRadioButton.Checked)
            {
                mRoutePlanningWaypointFrom.FuelInTankAtDeparture = (double)mFuelOnBoardTextBox.Value;
            }
            if (mOtherSpeedRadioButton.Checked)
            {
                mRoutePlanningWaypointFrom.SpeedToNextPoint = (double)mSpeedTextBox.Value;
            }
            return true;
        }

        private static decimal ClampToBox(Native.NumericTextBox_t aBox, double aValue)
        {
            decimal lValue = (decimal)aValue;
            return Math.Max(aBox.Minimum, Math.Min(aBox.Maximum, lValue));
        }

        private static bool IsWithinBox(Native.NumericTextBox_t aBox)
        {
            return aBox.Value >= aBox.Minimum && aBox.Value <= aBox.Maximum;
        }
    }
}
