/*
 * Drives the main window's data list in All Data: selecting after a cancelled rename, pasting
 * copied waypoints and track points, writing the selection as KML for Google Earth, marking a
 * BirdsEye imagery area from the selection, and the text and sort order of the columns. Items are
 * made through EditorCommandTests' helpers, and the list is found among the window's controls.
 * Tests put back the selection, filter, tool or sort they changed and erase the tracks they made.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// Shares the MainWindow fixture with the other classes of that collection, which xUnit runs
    /// one at a time rather than in parallel.
    /// </summary>
    [Collection("MainWindow")]
    public unsafe class DataListTests
    {
        readonly bc.MainForm_t window;

        public DataListTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        static bc.ListTag_t AllData => (bc.ListTag_t)Module1.GetFolderDatabase().AllData;

        /// <summary>
        /// Scans every row of the virtual list. Single fails when the name is on no row or on
        /// several, so the tests rely on names being unique.
        /// </summary>
        static int RowOf(bc.FolderDataList_t aList, string aName) =>
            Enumerable.Range(0, aList.VirtualListSize).Single(i => aList.Items[i].Tag is bc.NamedIntf_t n && n.Name == aName);

        /// <summary>A new waypoint of All Data, its row the data list's only selected one; the list and its name.</summary>
        bc.FolderDataList_t SelectNewWaypoint(double aLatitude, double aLongitude, out string aName)
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            aName = EditorCommandTests.Waypoint(aLatitude, aLongitude).Name;
            // Lets the list take in the new waypoint before its rows are searched.
            Application.DoEvents();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // Clearing first makes the new row the only selected one, as a plain click would.
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(RowOf(list, aName));
            return list;
        }

        [Fact]
        public void AfterACancelledRenameACtrlClickAddsTheRowToTheSelection()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            Assert.True(Module1.CreateWaypointAt(EditorCommandTests.At(46.1, -121.1)));
            Assert.True(Module1.CreateWaypointAt(EditorCommandTests.At(46.2, -121.2)));
            Application.DoEvents();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            var names = Enumerable.Range(0, list.VirtualListSize).Select(i => ((bc.NamedIntf_t)list.Items[i].Tag).Name).ToList();
            list.SelectedIndices.Clear();
            // The two new waypoints are taken to be the last two rows; the first of them is
            // selected.
            list.SelectedIndices.Add(names.Count - 2);
            ((Timer)typeof(bc.FolderDataList_t).GetField("mSuspendLabelEditTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Stop();
            // A rename is started and cancelled, then the last row is added to the selection as a
            // Ctrl+click would. Both rows must stay selected, and the program's selection must
            // count both.
            list.RenameSelected();
            list.CancelPendingEdits();
            list.SelectedIndices.Add(names.Count - 1);
            Assert.Equal(2, list.SelectedIndices.Count);
            Assert.Equal("2 items selected", Module1.GetSelection().StatusString());
            list.SelectedIndices.Clear();
            Module1.GetSelection().Clear();
        }

        [Fact]
        public void CopiedWaypointsPastedInAllDataAreAddedThere()
        {
            string name;
            var list = SelectNewWaypoint(46.3, -121.3, out name);
            int rows = list.VirtualListSize;
            Module1.GetUserDataEditor().Copy();
            Assert.True(Module1.GetUserDataEditor().PasteEnabled());
            Module1.GetUserDataEditor().Paste();
            Application.DoEvents();
            // Pasting adds one row. The copy keeps the original's name, so two rows carry it.
            Assert.Equal(rows + 1, list.VirtualListSize);
            Assert.Equal(2, Enumerable.Range(0, list.VirtualListSize).Count(i => ((bc.NamedIntf_t)list.Items[i].Tag).Name == name));
            list.SelectedIndices.Clear();
            Module1.GetSelection().Clear();
        }

        [Fact]
        public void ViewInGoogleEarthWritesTheSelectedWaypointsAsKmlPlacemarks()
        {
            string name;
            var list = SelectNewWaypoint(46.4, -121.4, out name);
            // Deleted first, so the file loaded below can only be the one this call writes.
            System.IO.File.Delete(Module1.GoogleEarthKmlPath);
            Module1.GetUserDataEditor().ViewSelectedDataInGoogleEarth();
            var kml = System.Xml.Linq.XDocument.Load(Module1.GoogleEarthKmlPath);
            System.Xml.Linq.XNamespace ns = "http://www.opengis.net/kml/2.2";
            var placemark = kml.Descendants(ns + "Placemark").Single();
            Assert.Equal(name, (string)placemark.Element(ns + "name"));
            // KML writes coordinates as longitude, latitude and optional altitude, so -121.4 comes
            // first; both are compared to 4 decimal places.
            var coordinates = ((string)placemark.Element(ns + "Point").Element(ns + "coordinates")).Split(',');
            Assert.Equal(-121.4, double.Parse(coordinates[0], System.Globalization.CultureInfo.InvariantCulture), 4);
            Assert.Equal(46.4, double.Parse(coordinates[1], System.Globalization.CultureInfo.InvariantCulture), 4);
            list.SelectedIndices.Clear();
            Module1.GetSelection().Clear();
        }

        [Fact]
        public void CopiedTrackPointsArePastedIntoTheActiveTrack()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var track = EditorCommandTests.Track(47.1, -122.1, 47.2, -122.2);
            var stored = Module1.FindTrack(track.Id);
            Module1.GetActiveDataInstance().SetTrackSubSelection((gdb.Trackpoint_t*)Module1.GetTrackPoint(stored, 1), (gdb.Trackpoint_t*)Module1.GetTrackPoint(stored, 2));
            Module1.GetUserDataEditor().Copy("2");
            Assert.True(Module1.ClipboardHasTrackPoints());
            // The sub-selection is cleared before pasting, so the paste goes to the active track.
            Module1.GetActiveDataInstance().ClearTrackSubSelection();
            Module1.GetUserDataEditor().PasteTrackpointsToActiveTrack();
            // The two-point track gains one point. The point at index 2 has 47.2, the latitude of
            // the track's second point.
            Assert.Equal(3u, EditorCommandTests.Count(track));
            Assert.Equal(47.2, EditorCommandTests.Latitude(track, 2), 4);
            Module1.EraseStoredTrack(track.Id);
        }

        [Fact]
        public void BirdsEyeImageryOfTheSelectionMarksTheSelectionsArea()
        {
            string name;
            var list = SelectNewWaypoint(46.4, -121.4, out name);
            Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelection(name);
            Application.DoEvents();
            var tool = Module1.GetToolBelt().GetTool(bc.ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
            var marquees = (System.Collections.IDictionary)tool.GetType().GetField("mMarquees", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
            geo.Box_t box;
            marquees.Values.Cast<bc.PersistentMarquee_t>().Single().Box(&box);
            // The marquee must begin at the waypoint; the first eight bytes of each position are
            // compared as one value.
            Assert.Equal(*(long*)EditorCommandTests.At(46.4, -121.4), *(long*)Module1.BoxBegin(&box));
            // The command opens the imagery download dialog. Closing it and reselecting the hand
            // tool leave the window as it was before.
            Application.OpenForms.OfType<bc.BirdsEyeImageryDownloadDialog_t>().Single().Close();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            list.SelectedIndices.Clear();
            Module1.GetSelection().Clear();
        }

        /// <summary>A new waypoint of All Data at aMeters of elevation; its tag.</summary>
        static bc.WaypointTag_t NewWaypoint(double aMeters)
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var waypoint = EditorCommandTests.Waypoint(46.5, -121.5);
            waypoint.Altitude = aMeters;
            Application.DoEvents();
            return waypoint;
        }

        /// <summary>
        /// The column index comes from ColumnHeader, so the cell is found whatever order the
        /// columns are in.
        /// </summary>
        static string Cell(bc.FolderDataList_t aList, string aName, bc.FolderDataListHeader_t.ColumnType_t aColumn) =>
            aList.Items[RowOf(aList, aName)].SubItems[aList.ColumnHeader(aColumn).Index].Text;

        [Fact]
        public void TheColumnsShowEachItemsValuesAsItsPropertiesDo()
        {
            var waypoint = NewWaypoint(100);
            waypoint.Description = "Meet here";
            var track = EditorCommandTests.Track(47.1, -122.1, 47.2, -122.2);
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            list.DataCache.CurrentFilter = bc.FolderDataListCache_t.FilterType_t.eWaypoint;
            // 100 m is 328.08 ft, shown as "328 ft".
            Assert.Equal("328 ft", Cell(list, waypoint.Name, bc.FolderDataListHeader_t.ColumnType_t.eElevation));
            Assert.Equal("Meet here", Cell(list, waypoint.Name, bc.FolderDataListHeader_t.ColumnType_t.eComment));
            list.DataCache.CurrentFilter = bc.FolderDataListCache_t.FilterType_t.eTrack;
            Assert.Equal("2", Cell(list, track.Name, bc.FolderDataListHeader_t.ColumnType_t.ePoints));
            Assert.Equal("00:01:00", Cell(list, track.Name, bc.FolderDataListHeader_t.ColumnType_t.eElapsedTime));
            // The filter goes back to all items before the track is erased.
            list.DataCache.CurrentFilter = bc.FolderDataListCache_t.FilterType_t.eAll;
            Module1.EraseStoredTrack(track.Id);
        }

        [Fact]
        public void SortingByElevationOrdersTheRowsByTheirElevationsAndASecondTimeTheOtherWayRound()
        {
            var high = NewWaypoint(500);
            var low = NewWaypoint(100);
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // The sort column and order in use are saved here and put back by SortCache at the
            // end.
            var column = list.DataCache.SortByColumn;
            var order = list.DataCache.SortOrder;
            list.DataCache.CurrentFilter = bc.FolderDataListCache_t.FilterType_t.eWaypoint;
            list.DataCache.SortByColumn = list.ColumnHeader(bc.FolderDataListHeader_t.ColumnType_t.eElevation);
            // Elevation sorts ascending first: 100 m above 500 m.
            Assert.True(RowOf(list, low.Name) < RowOf(list, high.Name));
            // Setting the same column again reverses the order.
            list.DataCache.SortByColumn = list.DataCache.SortByColumn;
            Assert.True(RowOf(list, high.Name) < RowOf(list, low.Name));
            list.DataCache.SortCache(column, order);
            list.DataCache.CurrentFilter = bc.FolderDataListCache_t.FilterType_t.eAll;
        }
    }
}
