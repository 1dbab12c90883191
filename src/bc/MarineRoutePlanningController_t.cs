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
        /// <summary>
        /// Opens the entry form for the leg from aFrom to aTo (aTo null: the one waypoint), where
        /// the user sets fuel, layover, departure time and speed.
        /// </summary>
        public void UpdateWaypointInfo(RoutePlanningWaypoint_t aFrom, RoutePlanningWaypoint_t aTo)
        {
            using (RoutePlanningEntryForm_t lForm = new RoutePlanningEntryForm_t(Module1.GetApplication().MainWindowHandle, this, aFrom, aTo))
            {
                lForm.ShowDialog();
            }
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

        /// <summary>
        /// A find result dropped on the stops: a waypoint is stored for it and goes into the route
        /// at aSelectedLocation. A result that no waypoint can be stored for adds nothing.
        /// </summary>
        public unsafe void AddFindResultsData(FindResult_t aResult, int aSelectedLocation)
        {
            gdb.WaypointId_t* lId = Module1.CreateWaypointFromFindResult(aResult.Result);
            if (lId == null)
            {
                return;
            }
            List<WaypointTag_t> lWaypoints = new List<WaypointTag_t>();
            lWaypoints.Add(WaypointTag_t.Waypoint(lId));
            mRoutePlan.InsertWaypointTags(lWaypoints, aSelectedLocation);
        }

        /// <summary>
        /// Shows the stops at aIndices as the active route's sub-selection on the map: the run of
        /// via points from the first to the last of them (a sub-selection is one run). No index,
        /// or no stored active route, clears it.
        /// </summary>
        public unsafe void UpdateActiveRouteSubselection(int[] aIndices)
        {
            ActiveData_t lActiveData = Module1.GetActiveDataInstance();
            gdb.Route_t* lRoute = Module1.FindRoute(lActiveData.ActiveRouteId());
            if (lRoute == null || aIndices == null || aIndices.Length == 0)
            {
                lActiveData.ClearRouteSubSelection();
                return;
            }
            int lFirst = aIndices[0];
            int lLast = aIndices[0];
            foreach (int lIndex in aIndices)
            {
                lFirst = System.Math.Min(lFirst, lIndex);
                lLast = System.Math.Max(lLast, lIndex);
            }
            gdb.RouteWaypoint_t* lBegin = Module1.RouteFirstWaypoint(lRoute);
            lActiveData.SetRouteSubSelection(lBegin + lFirst, lBegin + lLast + 1);
        }

        /// <summary>
        /// The stop indices of the active route's sub-selection (empty when there is none).
        /// </summary>
        public unsafe int[] GetActiveRouteSubselection()
        {
            ActiveData_t lActiveData = Module1.GetActiveDataInstance();
            gdb.Route_t* lRoute = Module1.FindRoute(lActiveData.ActiveRouteId());
            if (lRoute == null || !lActiveData.RouteHasSubSelection())
            {
                return new int[0];
            }
            gdb.RouteWaypoint_t* lBegin = Module1.RouteFirstWaypoint(lRoute);
            int lFirst = (int)(lActiveData.RouteSubSelectionBegin() - lBegin);
            int lEnd = (int)(lActiveData.RouteSubSelectionEnd() - lBegin);
            int[] lIndices = new int[System.Math.Max(0, lEnd - lFirst)];
            for (int i = 0; i < lIndices.Length; i++)
            {
                lIndices[i] = lFirst + i;
            }
            return lIndices;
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
        /// <summary>
        /// Gives a stop's row the waypoint image, added to the list's images once.
        /// </summary>
        public void AdjustListViewItem(ListViewItem aItem, RoutePlanningWaypoint_t aWaypoint, ImageList aImages)
        {
            const string cImageKey = "Waypoint_24";
            if (!aImages.Images.ContainsKey(cImageKey))
            {
                System.Drawing.Image lImage = Module1.GetResManager2().Image(cImageKey);
                if (lImage == null)
                {
                    return;
                }
                aImages.Images.Add(cImageKey, lImage);
            }
            aItem.ImageKey = cImageKey;
        }

        /// <summary>
        /// Sets up the columns of a route planning list; each column is named after the property
        /// of the stop it shows (the list binds columns to properties by name).
        /// </summary>
        public static void SetupListColumns(ListView aListView, ListColumnSet_t aColumnSet)
        {
            aListView.Columns.Clear();
            AddListViewColumn(aListView, "Name");
            switch (aColumnSet)
            {
                case ListColumnSet_t.eWaypointView:
                    AddListViewColumn(aListView, "TotalDistanceString", "Distance");
                    AddListViewColumn(aListView, "ArrivalTimeString", "Arrival");
                    AddListViewColumn(aListView, "DepartureTimeString", "Departure");
                    AddListViewColumn(aListView, "FuelInTankAtArrivalString", "Fuel at Arrival");
                    AddListViewColumn(aListView, "FuelInTankAtDepartureString", "Fuel at Departure");
                    AddListViewColumn(aListView, "SpeedToNextPointString", "Speed");
                    AddListViewColumn(aListView, "DepthString", "Depth");
                    break;
                case ListColumnSet_t.eFuelView:
                    AddListViewColumn(aListView, "FuelInTankAtArrivalString", "Fuel at Arrival");
                    AddListViewColumn(aListView, "FuelInTankAtDepartureString", "Fuel at Departure");
                    AddListViewColumn(aListView, "FuelFlowToNextPointString", "Fuel Flow");
                    AddListViewColumn(aListView, "FuelUsedToNextPointString", "Fuel Used");
                    AddListViewColumn(aListView, "TotalFuelUsedString", "Total Fuel Used");
                    break;
                case ListColumnSet_t.eTripView:
                    AddListViewColumn(aListView, "SpeedToNextPointString", "Speed");
                    AddListViewColumn(aListView, "TotalDistanceString", "Distance");
                    AddListViewColumn(aListView, "DepthString", "Depth");
                    break;
                case ListColumnSet_t.eTimeView:
                    AddListViewColumn(aListView, "ArrivalTimeString", "Arrival");
                    AddListViewColumn(aListView, "DepartureTimeString", "Departure");
                    break;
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
        private static void AddListViewColumn(ListView aListView,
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
        private static void AddListViewColumn(ListView aListView, string aPropertyName)
        {
            AddListViewColumn(aListView, aPropertyName, aPropertyName);
        }
        #endregion
    }
}
