/*
 * Tests the Insert waypoint button on a route's properties page from start to finish. Recenter
 * makes a waypoint, a three-point route is drawn and its second stop is selected. A timer then
 * finds the Select Waypoint dialog among the open forms, picks the new waypoint and clicks OK. The
 * checks read the dialog's rows, the route's via points and the stops list's running distances.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class RouteInsertWaypointTests
    {
        readonly MainWindowFixture fixture;

        public RouteInsertWaypointTests(MainWindowFixture aFixture) { fixture = aFixture; }

        /// <summary>
        /// Insert waypoint on a route's page, with its second stop selected, opens the Select
        /// Waypoint list with a row for each point of the library, its columns filled as the data
        /// list fills them; OK is grey until a row is selected, and OK puts the picked waypoint
        /// before that stop, the stops' distances following by great-circle.
        /// </summary>
        [Fact]
        public void InsertWaypointPutsThePickedPointBeforeTheSelectedStop()
        {
            // Rebuilt on each call, so the row count checked after OK is compared with the library
            // as it stands then.
            System.Func<bc.WaypointTag_t[]> points = () => Module1.GroupItems(Module1.GetFolderDatabase().AllData).OfType<bc.WaypointTag_t>().ToArray();
            var before = points();
            fixture.Recenter("N47 34.800 W121 57.000", "mCreateWaypointButton");
            // The one waypoint Recenter added is the only tag equal to none seen before; Single
            // throws if Recenter made none or several.
            var extra = points().Single(p => !before.Any(b => b.Equals(p)));
            var route = RoutePropertiesTests.DrawRoute(47.50, -122.00, 47.55, -121.90, 47.62, -121.85);
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var names = route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name).ToList();
            var stops = MainWindowFixture.All(RoutePropertiesTests.Field<Control>(Native.Singleton_t<bc.PageManager_t>.Instance, "mDataPropertiesPage")).OfType<bc.MarineRouteStopsPanel_t>().Single();
            var stopsList = MainWindowFixture.All(stops).OfType<ListView>().Single();
            stopsList.SelectedIndices.Clear();
            stopsList.Items[1].Selected = true;

            ListViewItem[] rows = null;
            bool okWithNoRow = true;
            // The click on Insert waypoint does not return until the dialog closes. So the dialog
            // is worked from this timer, which looks for it every 200 ms and does nothing until it
            // appears.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<bc.WaypointListDialog_t>().FirstOrDefault();
                if (dialog == null) return;
                // Stopped first so that no later tick acts on the dialog a second time.
                timer.Stop();
                var list = MainWindowFixture.All(dialog).OfType<bc.WaypointList_t>().Single();
                var ok = MainWindowFixture.All(dialog).OfType<Button>().Single(b => b.Name == "mOKButton");
                // Read before any row is selected; the test expects OK to be disabled at this
                // point.
                okWithNoRow = ok.Enabled;
                // The list is virtual, so each row is fetched by index up to VirtualListSize.
                rows = Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i]).ToArray();
                rows.Single(r => extra.Equals((bc.WaypointTag_t)r.Tag)).Selected = true;
                Application.DoEvents();
                ok.PerformClick();
            };
            timer.Start();
            RoutePropertiesTests.Field<Button>(stops, "mInsertWaypointButton").PerformClick();
            // Stops the timer in case the dialog never appeared, so it cannot fire later.
            timer.Stop();
            Application.DoEvents();

            Assert.False(okWithNoRow);
            Assert.Equal(points().Length, rows.Length);
            var row = rows.Single(r => extra.Equals((bc.WaypointTag_t)r.Tag));
            Assert.Equal(new[] { "", extra.Name, "", "N47\u00b0 34.800' W121\u00b0 57.000'" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(c => c.Text));
            Assert.Equal(new[] { names[0], extra.Name, names[1], names[2] }, route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name));
            // The new point at 47.58,-121.95 is about 9.66 km, or 6.00 mi, from the first stop at
            // 47.50,-122.00. The next leg adds about 3.12 mi, making 9.12, and the last adds about
            // 5.37 mi, making 14.49.
            Assert.Equal(new[] { "0 ft", "6.00 mi", "9.12 mi", "14.49 mi" }, stopsList.Items.Cast<ListViewItem>().Select(i => i.SubItems["TotalDistanceString"].Text));
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();
            Module1.GetSelection().Clear();
        }
    }
}
