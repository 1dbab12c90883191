using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The values of the entry: the leg's names, and the fuel, layover and speed choices of the
    /// point the leg leaves from, as its route's via point keeps them. The speed and fuel boxes
    /// hold the base units their bounds are set in (metres per second, litres; SetupControls);
    /// the departure time is shown in the user's time zone.
    /// </summary>
    internal partial class RoutePlanningEntryForm_t
    {
        /// <summary>
        /// Shows the point and its leg, and selects the choices the point has: a full tank or the
        /// fuel on board when fuel was entered there, the layover duration or departure time when
        /// one was, the other speed when a speed was.
        /// </summary>
        private void MoveDataToControls()
        {
            RouteWaypointTag_t lStop = mRoutePlanningWaypointFrom.RouteWaypointTag;
            mWaypointName.Text = mRoutePlanningWaypointFrom.Name;
            mLegFromName.Text = mRoutePlanningWaypointFrom.Name;
            mLegToName.Text = mRoutePlanningWaypointTo != null ? mRoutePlanningWaypointTo.Name : string.Empty;

            if (lStop.FullTank)
            {
                mFuelFullTankRadioButton.Checked = true;
            }
            else if (mRoutePlanningWaypointFrom.FuelAdded)
            {
                mFuelOnBoardTextBox.Value = ClampToBox(mFuelOnBoardTextBox, mRoutePlanningWaypointFrom.FuelInTankAtDeparture);
                mFuelOnBoardRadioButton.Checked = true;
            }
            else
            {
                mFuelNoChangesRadioButton.Checked = true;
            }
            mFuelOnBoardTextBox.Enabled = mFuelOnBoardRadioButton.Checked;

            // The pickers take their values before the choice: a change of a picker's value selects its own.
            if (lStop.LayoverTime.HasValue)
            {
                mLayoverDurationTextBox.Value = mLayoverDurationTextBox.Value.Date + lStop.LayoverTime.Value;
            }
            if (lStop.DepartureTime.HasValue)
            {
                mDepartureTimeTextBox.Value = TimeZoneInfo.ConvertTimeFromUtc(lStop.DepartureTime.Value, Module1.GetUserSettings().TimeZone());
                mLayoverDepartTimeRadioButton.Checked = true;
            }
            else if (mRoutePlanningWaypointFrom.IsLayover)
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
        /// Checks the entered numbers and writes the choices onto the route's via point, a choice
        /// of none clearing its value, then stores the route: false (the dialog stays open) while a
        /// box that its choice uses holds a number outside its bounds.
        /// </summary>
        private unsafe bool UpdateWaypointData()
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

            RouteWaypointTag_t lStop = mRoutePlanningWaypointFrom.RouteWaypointTag;
            lStop.LayoverTime = mLayoverDurationRadioButton.Checked ? mLayoverDurationTextBox.Value.TimeOfDay : (TimeSpan?)null;
            Globals.Time_t lDeparture;
            lStop.DepartureTime = mLayoverDepartTimeRadioButton.Checked
                ? Module1.TimeToDateTime(Module1.SetUtcTimeFromLocal(&lDeparture, mDepartureTimeTextBox.Value))
                : (DateTime?)null;
            lStop.FullTank = mFuelFullTankRadioButton.Checked;
            lStop.FuelOnBoard = mFuelOnBoardRadioButton.Checked ? (double)mFuelOnBoardTextBox.Value : (double?)null;
            lStop.Speed = mOtherSpeedRadioButton.Checked ? (double)mSpeedTextBox.Value : (double?)null;
            mController.RoutePlan.Save();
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
