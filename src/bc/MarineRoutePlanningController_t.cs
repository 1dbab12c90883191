using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    //Note: This class is really just a wrapper around the route plan and is
    //meant to be an interface between the Marine specific UI and the route plan

    /// <summary>
    /// Controller Class for marine route planning
    /// </summary>
    internal partial class MarineRoutePlanningController_t
    {
        #region Public Types

        /// <summary>
        /// Column set used for Marine Route Editing
        /// </summary>
        public enum ListColumnSet_t
        {
            eWaypointView,
            eFuelView,
            eTripView,
            eTimeView
        };

        #endregion // Public Types

        private RoutePlan_t mRoutePlan;

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MarineRoutePlanningController_t(RoutePlan_t aRoutePlan)
        {
            mRoutePlan = aRoutePlan;
        }


        /// <summary>
        /// Updates the normal waypoint info
        /// </summary>
        /// <param name="aRoutePlanningLeg"> Route Planning leg</param>
        public void UpdateWaypointInfo(RoutePlanningLeg_t aRoutePlanningLeg)
        {
            UpdateWaypointInfo(aRoutePlanningLeg.FromPoint,
                aRoutePlanningLeg.ToPoint);
        }

        /// <summary>
        /// Updates the normal waypoint info
        /// </summary>
        /// <param name="aRoutePlanningWaypoint"> Route Planning waypoint</param>
        public void UpdateWaypointInfo(RoutePlanningWaypoint_t aRoutePlanningWaypoint)
        {
            // A single waypoint is passed with a null second point.
            UpdateWaypointInfo(aRoutePlanningWaypoint,
                null);
        }
        #endregion //Constructor

        #region Route Manipulation Methods

        /// <summary>
        /// Adds a folder/list of data
        /// </summary>
        /// <param name="aData"> dragged data holding waypoints and routes</param>
        /// <param name="aSelectedLocation"> insert position in the route plan</param>
        public void AddFolderDataListData(DisplayGroupDataDragDrop_t aData, int aSelectedLocation)
        {
            List<RouteWaypointTag_t> insertRouteWaypointTags = new List<RouteWaypointTag_t>();

            foreach (NamedIntf_t item in aData.UserDataList)
            {
                WaypointTag_t waypoint = item as WaypointTag_t;
                if (waypoint != null)
                {
                    insertRouteWaypointTags.Add(new RouteWaypointTag_t(waypoint));
                    continue;
                }

                RouteTag_t route = item as RouteTag_t;
                if (route != null)
                {
                    foreach (RouteWaypointTag_t viaPoint in route.ViaPoints)
                    {
                        insertRouteWaypointTags.Add(viaPoint);
                    }
                }
            }

            mRoutePlan.InsertRouteWaypointTags(insertRouteWaypointTags,
                aSelectedLocation);
        }

        #endregion // Route Manipulation Methods

        #region Helper Functions
        /// <summary>
        /// Adjusts the list view sub item
        /// </summary>
        /// <param name="aSubItem"> Sub Item for list view</param>
        /// <param name="aWaypoint"> Route Planning waypoint</param>
        public void AdjustListViewSubItem(ListViewItem.ListViewSubItem aSubItem,
            RoutePlanningWaypoint_t aWaypoint)
        {
            string name = aSubItem.Name;
            bool adjustFont = false;
            bool adjustColor = false;

            if (name == "FuelInTankAtDepartureString")
            {
                adjustFont = aWaypoint.FuelAdded;
                adjustColor = aWaypoint.FuelWarning;
            }
            else if (name == "FuelInTankAtArrivalString")
            {
                adjustColor = aWaypoint.FuelWarning;
            }
            else if (name == "DepartureTimeString")
            {
                adjustColor = aWaypoint.TimeWarning;
                adjustFont = aWaypoint.IsLayover;
            }
            else if (name == "SpeedToNextPointString")
            {
                adjustFont = aWaypoint.SpeedChanged;
            }
            if (adjustColor)
            {
                aSubItem.ForeColor = System.Drawing.Color.Red;
            }
            if (adjustFont)
            {
                // A new Font is built from the current one. The previous Font is not disposed
                // here.
                aSubItem.Font = new System.Drawing.Font(aSubItem.Font,
                    System.Drawing.FontStyle.Bold);
            }
        }

        /// <summary>
        /// Adjusts the list view sub item
        /// </summary>
        /// <param name="aSubItem"> Sub Item for list view</param>
        /// <param name="aLeg"> Route Planning within a particular leg</param>
        public void AdjustListViewSubItem(ListViewItem.ListViewSubItem aSubItem,
            RoutePlanningLeg_t aLeg)
        {
            string name = aSubItem.Name;
            bool adjustFont = false;
            bool adjustColor = false;

            if (name == "FuelInTankAtStartString")
            {
                adjustColor = aLeg.FuelWarningAtStart;
                adjustFont = aLeg.FuelAddedAtStart;
            }
            else if (name == "FuelInTankAtEndString")
            {
                adjustColor = aLeg.FuelWarningAtEnd;
            }
            else if (name == "DepartureTimeString")
            {
                adjustColor = aLeg.TimeWarningAtStart;
                adjustFont = aLeg.IsLayoverAtStart;
            }
            else if (name == "SpeedString")
            {
                adjustFont = aLeg.SpeedChanged;
            }
            if (adjustColor)
            {
                aSubItem.ForeColor = System.Drawing.Color.Red;
            }
            if (adjustFont)
            {
                aSubItem.Font = new System.Drawing.Font(aSubItem.Font,
                    System.Drawing.FontStyle.Bold);
            }
        }
        #endregion // Helper Functions

        #region Properties
        /// <summary>
        /// Returns the route plan
        /// </summary>
        public RoutePlan_t RoutePlan
        {
            get { return mRoutePlan; }
        }
        #endregion // Properties

        #region Private Helper Function
        /// <summary>
        /// Helper function for the AddListViewColumns method.  This method creates
        /// a single list column.
        /// </summary>
        /// <param name="aListView">List view to add the column to.</param>
        /// <param name="aPropertyName">Property name for the column.</param>
        /// <param name="aResourceName">Resource name for the text
        /// that appears in the column.</param>
        private void AddListViewColumn(ListView aListView,
            string aPropertyName, string aResourceName)
        {
            string MyName = null;
            ColumnHeader Header = null;

            MyName = Module1.GetResManager().GetString(aResourceName);
            Header = new ColumnHeader();

            Header.Name = aPropertyName;
            Header.Text = MyName;
            aListView.Columns.Add(Header);
        }
        /// <summary>
        /// Helper function that defaults the Name value to the same value as
        /// the Text property and then calls the other helper method.
        /// </summary>
        private void AddListViewColumn(ListView aListView, string aPropertyName)
        {
            AddListViewColumn(aListView, aPropertyName, aPropertyName);
        }
        #endregion
    }
}
