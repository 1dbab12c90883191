/*
 * Drives the shared main window's find toolbar. Waypoints made through View > Recenter are named,
 * and a search for 'camp' lists the two whose names hold it in either case. Show on map from the
 * results panel then moves the map centre onto the chosen one.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class FindSearchTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public FindSearchTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        /// <summary>Makes a waypoint through View > Recenter and names it through its row's tag.</summary>
        bc.WaypointTag_t KeepWaypoint(string aName, string aPosition)
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // Tags shown before the waypoint is made; the single tag missing from them afterwards
            // is the new waypoint, and Single fails if there is not exactly one.
            var before = Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Tag).ToList();
            fixture.Recenter(aPosition, "mCreateWaypointButton");
            var tag = Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Tag).OfType<bc.WaypointTag_t>()
                .Single(t => !before.Contains(t));
            tag.Name = aName;
            return tag;
        }

        [Fact]
        public unsafe void TypingATextAndGoListsTheKeptWaypointsWhoseNamesHoldItAndShowOnMapCentresOnOne()
        {
            KeepWaypoint("Camp", "N47 36.000 W122 40.000");
            var camp2 = KeepWaypoint("Camp 2", "N10 37.000 W100 41.000");
            KeepWaypoint("Home", "N47 38.000 W122 42.000");
            var toolbar = MainWindowFixture.All(window).OfType<bc.FindToolbar_t>().Single();
            Assert.True(toolbar.FindTextCombo.Visible);
            // Lower case 'camp' still finds 'Camp' and 'Camp 2' but not 'Home'.
            toolbar.FindTextCombo.Text = "camp";
            toolbar.GoButton.PerformClick();
            Application.DoEvents();
            var view = bc.FindController_t.Instance.View;
            Assert.True(view.Visible);
            var found = MainWindowFixture.All(view).Where(c => c.Tag is bc.FindResult_t).Select(c => ((bc.FindResult_t)c.Tag).Name);
            Assert.Equal(new[] { "Camp", "Camp 2" }, found.OrderBy(n => n).ToArray());

            var entry = (bc.ControlListTable_t)MainWindowFixture.All(view).Single(c => c.Tag is bc.FindResult_t && ((bc.FindResult_t)c.Tag).Name == "Camp 2");
            entry.IsSelected = true;
            MainWindowFixture.All(view).OfType<bc.FindTopResultsPanel_t>().Single().ShowOnMapMenuItem.PerformClick();
            var center = Module1.GetMainMapCenter();
            // The map centre is read as two 32-bit ints, latitude then longitude, and must equal
            // camp2's stored position exactly.
            Assert.Equal(new[] { camp2.Position.Latitude, camp2.Position.Longitude }, new[] { *(int*)&center, *((int*)&center + 1) });
        }
    }
}
