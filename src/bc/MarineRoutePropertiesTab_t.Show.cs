/*
 * ShowProperties ties the tab's name box, colour control and boat list to a route plan and its
 * route tag, then hands the stops list a planning controller for the same plan. The name box goes
 * through a WinForms binding, while boat and colour are kept in step by event handlers in both
 * directions. The boat handlers share the mIgnoreUpdates flag: whichever side writes sets it, so
 * the change event that write raises on the other side returns at once instead of writing back in
 * a loop.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Showing a marine route: its name, colour and boat, and its stops; HideProperties undoes
    /// each binding made here.
    /// </summary>
    internal partial class MarineRoutePropertiesTab_t
    {
        public virtual void ShowProperties(RoutePlan_t aRoutePlan)
        {
            // The boat handlers read the plan through mController and return early while it is
            // null.
            mController = new MarineRoutePlanningController_t(aRoutePlan);
            RouteTag_t lRoute = aRoutePlan.RouteTag;

            // With OnValidation, the route's Name is written when the box validates, not on every
            // keystroke.
            mNameBinding = new Binding("Text", lRoute, "Name", true, DataSourceUpdateMode.OnValidation);
            mName.DataBindings.Add(mNameBinding);
            Module1.GetDelayedBinding().Register(mName);

            // Setting the controls below may raise their change events; with the flag set, any
            // handler that runs returns without writing back to the data.
            mIgnoreUpdates = true;
            try
            {
                mColor.Color = lRoute.Color;
                mBoatsList.Resume();
                mBoatsList.SelectBoat(aRoutePlan.CurrentBoatId);
            }
            finally
            {
                mIgnoreUpdates = false;
            }
            // Subscribing only after the controls hold the route's values keeps that first fill
            // from being written back as edits.
            mColor.SelectedIndexChanged += this.HandleColorControlChanged;
            lRoute.ColorChanged += this.HandleColorDataChanged;
            mBoatsList.SelectedIndexChanged += this.HandleBoatControlChanged;
            aRoutePlan.CurrentBoatIdChanged += this.HandleBoatDataChanged;

            mRouteStops.Display(mController);
        }

        /// <summary>
        /// The user picked another boat: the route plan uses it.
        /// </summary>
        private void HandleBoatControlChanged(object aSender, EventArgs aArgs)
        {
            if (mIgnoreUpdates || mController == null || mController.RoutePlan == null)
            {
                return;
            }
            BoatTag_t lBoat = mBoatsList.SelectedBoat;
            // With no boat selected, the plan's boat is left as it is.
            if (lBoat == null)
            {
                return;
            }
            try
            {
                // Set before the write, so a CurrentBoatIdChanged raised by the plan finds the
                // flag and does not reselect in the list.
                mIgnoreUpdates = true;
                mController.RoutePlan.CurrentBoatId = lBoat.BoatId;
            }
            finally
            {
                mIgnoreUpdates = false;
            }
        }

        /// <summary>
        /// The route plan's boat changed elsewhere: the list shows it.
        /// </summary>
        private void HandleBoatDataChanged(object aSender, EventArgs aArgs)
        {
            if (mIgnoreUpdates || mController == null || mController.RoutePlan == null)
            {
                return;
            }
            try
            {
                mIgnoreUpdates = true;
                // If SelectBoat raises SelectedIndexChanged, the flag stops
                // HandleBoatControlChanged from writing the same id back.
                mBoatsList.SelectBoat(mController.RoutePlan.CurrentBoatId);
            }
            finally
            {
                mIgnoreUpdates = false;
            }
        }
    }
}
