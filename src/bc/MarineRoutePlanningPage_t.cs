using System.Windows.Forms;

namespace bc
{
    /// <summary>Tab page class for boating planning tab. On any one page is one plan view list of
    /// waypoints, or a map with a route line.
    /// </summary>
    class MarineRoutePlanningPage_t : Native.ClearableTabPage_t
    {
        # region Constructors
        /// <summary>Constructor inherits documentation</summary>
        public MarineRoutePlanningPage_t(MarineRoutePlanningTab_t.PlanView_t aPlanView)
        {
            // The content control is created lazily by Display, so a new page starts with nothing
            // to show.
            mContentControl = null;
            mPlanView = aPlanView;
        }
        #endregion
        #region State change
        /// <summary>Clears the content control. Inherits documentation</summary>
        public override void ClearControl()
        {
            // Remove all child controls, then dispose of the content control
            this.Controls.Clear();
            // Disposing the old content control releases its handle; setting it to null keeps a
            // repeat ClearControl call from disposing it twice.
            if (mContentControl != null)
            {
                mContentControl.Dispose();
                mContentControl = null;
            }
            // Don't clear mPlanView - It never changes and is constructor data, not state bearing
        }
        #endregion
        #region Public functions

        /// <summary>Displays the input route plan</summary>
        /// <param name="aRoutePlan">The route plan to display</param>
        public void Display(RoutePlan_t aRoutePlan)
        {
            // Clear the lot
            ClearControl();

            // Add a new content control to display the given route plan
            mContentControl = new MarineRoutePlanningTab_t(aRoutePlan, mPlanView);
            // Fill docking makes the plan view take up the whole tab page.
            mContentControl.Dock = DockStyle.Fill;
            this.Controls.Add(mContentControl);
        }
        #endregion

        #region Private variables
        /// <summary>The control that displays the route plan</summary>
        private Control mContentControl;
        /// <summary>Determines whether the content control is waypoint or map control</summary>
        private MarineRoutePlanningTab_t.PlanView_t mPlanView;
        #endregion
    }
}
