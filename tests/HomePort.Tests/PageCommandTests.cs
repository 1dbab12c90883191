/*
 * Drives the properties pages of tracks and KML overlays through the main window's data list and
 * checks the library items they change. Select clicks one row alone, Page opens the selected
 * item's properties page through the page manager and returns its visible tab, and the assertions
 * read the stored items back. Each test instance snapshots the All Data items at construction and
 * collects the lists it creates. Dispose hides the pages, erases only the routes and tracks that
 * the test added, deletes those lists and removes the temporary folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// The commands of a track's, route's and KML overlay's properties page: Create route, the
    /// colour box and the overlay's rename.
    /// </summary>
    [Collection("MainWindow")]
    public unsafe class PageCommandTests : System.IDisposable
    {
        readonly bc.MainForm_t window;
        /// <summary>
        /// The field initializer runs before the constructor body, so this snapshot is taken before
        /// the test adds anything. Dispose compares against it.
        /// </summary>
        readonly List<bc.NamedIntf_t> before = Module1.GroupItems(AllData);
        readonly List<bc.DisplayGroup_t> lists = new List<bc.DisplayGroup_t>();
        /// <summary>
        /// A folder unique to each test instance holds files such as the KML that is written for
        /// import.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "hp-page-" + System.Guid.NewGuid().ToString("N"));

        public PageCommandTests(MainWindowFixture aFixture)
        {
            window = aFixture.Window;
            Directory.CreateDirectory(folder);
        }

        static bc.ListTag_t AllData => (bc.ListTag_t)Module1.GetFolderDatabase().AllData;

        /// <summary>The items and lists a test made leave the library again; the page closes.</summary>
        public void Dispose()
        {
            // Only forms other than the main window that host a track or overlay tab are hidden,
            // and they are not closed. ToList takes a snapshot so the loop does not walk the live
            // collection while forms change.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window && MainWindowFixture.All(f).Any(c => c is bc.TrackPropertiesTab_t || c is bc.OverlayPropertiesTab_t)).ToList())
            {
                form.Hide();
            }
            Module1.GetSelection().Clear();
            // The view is put back on All Data, the group whose items were snapshotted in before.
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            Application.DoEvents();
            // Except leaves only items that appeared during the test. Of these, only routes and
            // tracks are erased here.
            foreach (var item in Module1.GroupItems(AllData).Except(before))
            {
                if (item is bc.RouteTag_t r) Module1.EraseStoredRoute(r.Id);
                else if (item is bc.TrackTag_t t) Module1.EraseStoredTrack(t.Id);
            }
            lists.ForEach(l => l.Delete());
            Application.DoEvents();
            Directory.Delete(folder, true);
        }

        /// <summary>The selected item's properties page, shown as the row's Open shows it.</summary>
        static T Page<T>() where T : Control
        {
            Application.DoEvents();
            // The first DoEvents lets the row selection settle before the page opens, and the
            // second lets the opened form show.
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            // Single throws unless exactly one open form holds a visible T, so a second page left
            // open fails the lookup.
            var form = Application.OpenForms.Cast<Form>().Single(f => MainWindowFixture.All(f).OfType<T>().Any(t => t.Visible));
            return MainWindowFixture.All(form).OfType<T>().Single(t => t.Visible);
        }

        bc.FolderDataList_t Data => MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();

        /// <summary>The row of the item, clicked alone.</summary>
        void Select(bc.NamedIntf_t aItem)
        {
            var data = Data;
            data.SelectedIndices.Clear();
            Application.DoEvents();
            // The list is virtual, so its rows are fetched by index up to VirtualListSize. The
            // item must be the tag of exactly one row.
            Enumerable.Range(0, data.VirtualListSize).Select(i => data.Items[i]).Single(r => r.Tag == aItem).Selected = true;
            Application.DoEvents();
        }

        /// <summary>The texts of the data list's name column, in order.</summary>
        IEnumerable<string> Names()
        {
            var data = Data;
            // The name column is found by its header tag, not by position, so column order does
            // not matter.
            int column = data.Columns.Cast<ColumnHeader>().Single(c => c.Tag is bc.FolderDataListHeader_t.ColumnType_t t && t == bc.FolderDataListHeader_t.ColumnType_t.eName).Index;
            // Sorting the texts makes the result independent of the list's own sort order.
            return Enumerable.Range(0, data.VirtualListSize).Select(i => data.Items[i].SubItems[column].Text).OrderBy(t => t).ToList();
        }

        /// <summary>
        /// This treats the first 32-bit integer of the position as its latitude in semicircles and
        /// converts it to degrees.
        /// </summary>
        static double Latitude(geo.Position_t* aPosition) => *(int*)aPosition / Module1.SemicirclesPerDegree;

        [Fact]
        public void CreateRouteOnATracksPageMakesARouteOfItsNameAlongItsPoints()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var track = EditorCommandTests.Track(46.60, -121.30, 46.61, -121.31, 46.62, -121.305, 46.63, -121.32);
            Select(track);
            var page = Page<bc.TrackPropertiesTab_t>();
            MainWindowFixture.All(page).OfType<Button>().Single(b => b.Name == "mCreateRouteButton").PerformClick();
            Application.DoEvents();

            // Exactly one new route must have appeared since the snapshot.
            var route = Module1.GroupItems(AllData).Except(before).OfType<bc.RouteTag_t>().Single();
            Assert.Equal(track.Name, route.Name);
            var stored = Module1.FindTrack(track.Id);
            Assert.Equal(4, route.ViaPoints.Count);
            // Each via point must match the track point at the same index to 6 decimal places of
            // latitude. Its distance to the next waypoint must equal the distance to the next
            // track point, and the last of the 4 has no next point, so it expects 0.
            for (int i = 0; i < 4; i++)
            {
                var point = (geo.Position_t*)Module1.GetTrackPoint(stored, (uint)i);
                Assert.Equal(Latitude(point), bc.WaypointTag_t.Waypoint(route.ViaPoints[i].WaypointId).Position.Latitude / Module1.SemicirclesPerDegree, 6);
                double leg = i == 3 ? 0 : Module1.PositionDistanceMeters(point, (geo.Position_t*)Module1.GetTrackPoint(stored, (uint)i + 1));
                Assert.Equal(leg, route.ViaPoints[i].DistanceToNextWaypoint, 3);
            }
        }

        [Fact]
        public void RedChosenInATracksColourBoxIsTheTracksColourAndShowsAgainOnReopening()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var other = EditorCommandTests.Track(46.70, -121.40, 46.71, -121.41);
            var track = EditorCommandTests.Track(46.80, -121.50, 46.81, -121.51);
            Select(track);
            var box = MainWindowFixture.All(Page<bc.TrackPropertiesTab_t>()).OfType<Native.ColorComboBox_t>().Single();
            Assert.Equal(17, box.Items.Count);
            // Red is picked by the item's text. Only setting SelectedIndex, with no OK, must
            // already change the track's colour.
            box.SelectedIndex = box.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Red");
            Assert.Equal(gdb.Color_t.Color_Red, track.Color);

            // Showing another track's page and then returning to this track makes the box load
            // from the track again, rather than keep its own state.
            Select(other);
            Page<bc.TrackPropertiesTab_t>();
            Select(track);
            box = MainWindowFixture.All(Page<bc.TrackPropertiesTab_t>()).OfType<Native.ColorComboBox_t>().Single();
            Assert.Equal("Red", box.SelectedItem.ToString());

            // the box shows the colour itself, in a small box before its name
            using (var bitmap = new System.Drawing.Bitmap(100, 20))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                var args = new DrawItemEventArgs(graphics, box.Font, new System.Drawing.Rectangle(0, 0, 100, 20), box.SelectedIndex, DrawItemState.None);
                // OnDrawItem is protected, so reflection calls it to draw the selected item into
                // the bitmap. Pixel (8, 10) lies at the left, halfway down the 20-pixel height.
                typeof(ComboBox).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { args });
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(8, 10).ToArgb());
            }
        }

        [Fact]
        public void AKmlOverlayRenamedOnItsPageIsRenamedInItsStoreAndItsRow()
        {
            string kml = Path.Combine(folder, "fields.kml");
            File.WriteAllText(kml, @"<kml xmlns=""http://www.opengis.net/kml/2.2""><Document>
<GroundOverlay><name>Green Field</name><Icon><href>green.png</href></Icon><LatLonBox><north>47.7</north><south>47.5</south><east>-122.2</east><west>-122.4</west></LatLonBox></GroundOverlay>
<GroundOverlay><name>Yellow Lake</name><Icon><href>yellow.png</href></Icon><LatLonBox><north>48.1</north><south>47.9</south><east>-122.5</east><west>-122.7</west></LatLonBox></GroundOverlay>
</Document></kml>");
            // A new child list receives the import and is recorded in lists so Dispose deletes it.
            var list = (bc.ListTag_t)AllData.CreateChild("Overlays");
            lists.Add(list);
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            Application.DoEvents();
            window.ImportFiles(new[] { kml }, list);
            Application.DoEvents();
            var data = Data;
            // The overlay is found by its name among the rows' tags after the import.
            var overlay = Enumerable.Range(0, data.VirtualListSize).Select(i => data.Items[i].Tag).OfType<bc.KmlOverlayTag_t>().Single(o => o.Name == "Green Field");
            Select(overlay);

            var page = Page<bc.OverlayPropertiesTab_t>();
            var name = MainWindowFixture.All(page).OfType<TextBox>().Single(t => t.Name == "mName");
            name.Text = "Green Meadow";
            // ValidateChildren runs the page's validation, which is the step that commits the
            // typed name.
            page.FindForm().ValidateChildren();
            Application.DoEvents();

            Assert.Equal("Green Meadow", overlay.Name);
            Assert.Equal("Green Meadow", Module1.FindKmlGroundOverlay(overlay.Id).mName);
            // The Names helper returns sorted texts, so the renamed overlay is expected first
            // here.
            Assert.Equal(new[] { "Green Meadow", "Yellow Lake" }, Names());
        }
    }
}
