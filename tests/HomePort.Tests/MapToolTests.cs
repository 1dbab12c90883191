/*
 * Tests that drive the map view as a user would, by calling its protected mouse handlers through
 * reflection with the waypoint, pointer or hand tool forced onto the tool belt. The tests check
 * the waypoint's stored position, the selection and the data list's rows and status text, and the
 * tool belt's selected tool. All tests share the main window fixture, and each ends by forcing the
 * hand tool back, so the next test starts from the same tool.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one at a time, sharing the MainWindowFixture, so their
    /// order-dependent clean-up matters.
    /// </summary>
    [Collection("MainWindow")]
    public class MapToolTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public MapToolTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        /// <summary>
        /// Looks up the protected handler on Control by name; Invoke dispatches virtually, so the
        /// map view's override runs as if the mouse had acted.
        /// </summary>
        static void Raise(Control aControl, string aHandler, MouseEventArgs aArgs) =>
            typeof(Control).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aControl, new object[] { aArgs });

        [Fact]
        public unsafe void AWaypointToolClickAtTheRecentredViewsCentreMakesAWaypointThere()
        {
            // Recentring makes the view's centre the given position, which is where the centred
            // click below lands.
            fixture.Recenter("N47 40.500 W122 15.250", "mRecenterButton");

            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // Names present before the click, so the new waypoint is the single entry whose name
            // is not among them.
            var before = list.DataCache.CurrentCache.Keys.Select(k => k.DisplayName).ToList();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eWaypointCreate);
            var click = new MouseEventArgs(MouseButtons.Left, 1, map.ClientSize.Width / 2, map.ClientSize.Height / 2, 0);
            Raise(map, "OnMouseDown", click);
            Raise(map, "OnMouseUp", click);
            Raise(map, "OnMouseClick", click);
            Application.DoEvents();
            // Hand tool back so the next test is not left creating waypoints.
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);

            var made = list.DataCache.CurrentCache.Keys.Single(k => !before.Contains(k.DisplayName));
            // The key of the new list entry is used as a waypoint id to read its stored latitude
            // and longitude as two ints.
            int* position = (int*)Module1.GetWaypointPosition2(Module1.FindWaypoint((gdb.WaypointId_t*)made.Key));
            // Units are degrees / 180 × 2^31: N47 40.500 is 47 + 40.5/60 = 47.675°, allowed ±2 for
            // rounding.
            Assert.InRange(position[0], Math.Round(47.675 / 180 * 2147483648.0) - 2, Math.Round(47.675 / 180 * 2147483648.0) + 2);
            // W122 15.250 is -(122 + 15.25/60) = -122.2541667°, negative because it is west.
            Assert.InRange(position[1], Math.Round(-122.2541667 / 180 * 2147483648.0) - 2, Math.Round(-122.2541667 / 180 * 2147483648.0) + 2);
        }

        [Fact]
        public void ASelectClickOnAStoredWaypointSelectsItAndAClickOnNothingClearsTheSelection()
        {
            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            // The waypoint goes 40 px right and 30 px below centre; away is 100 px left of it on
            // the same row, so nothing is hit there.
            var at = new MouseEventArgs(MouseButtons.Left, 1, map.ClientSize.Width / 2 + 40, map.ClientSize.Height / 2 + 30, 0);
            var away = new MouseEventArgs(MouseButtons.Left, 1, map.ClientSize.Width / 2 - 60, map.ClientSize.Height / 2 + 30, 0);
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eWaypointCreate);
            // The create tool needs only the click; the pointer tool then selects on down and up.
            Raise(map, "OnMouseClick", at);
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.ePointer);
            Module1.GetSelection().Clear();

            Raise(map, "OnMouseDown", at);
            Raise(map, "OnMouseUp", at);
            // The selection's size is unsigned, hence 1u.
            Assert.Equal(1u, Module1.GetSelection().size());
            Raise(map, "OnMouseDown", away);
            Raise(map, "OnMouseUp", away);
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            Assert.Equal(0u, Module1.GetSelection().size());
        }

        [Fact]
        public void ABoxRoundThreeWaypointsOnTheMapSelectsTheirThreeRows()
        {
            fixture.Recenter("S33 00.000 W070 00.000", "mRecenterButton");
            // Shows all data in the list so the three new waypoints appear as rows there.
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            int x = map.ClientSize.Width / 2, y = map.ClientSize.Height / 2;
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eWaypointCreate);
            // Three waypoints 30 px apart on the centre row: x-30, x, x+30.
            foreach (int dx in new[] { -30, 0, 30 }) Raise(map, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x + dx, y, 0));
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.ePointer);
            Module1.GetSelection().Clear();

            // The drag from (x-50, y-20) to (x+50, y+20) makes a 100 × 40 box holding all three.
            Raise(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x - 50, y - 20, 0));
            Raise(map, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 50, y + 20, 0));
            Raise(map, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 50, y + 20, 0));
            Application.DoEvents();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            Assert.Equal(3, list.SelectedIndices.Count);
            // The list's status label is private and is read by reflection.
            Assert.Equal("3 items selected", ((ToolStripItem)typeof(bc.FolderDataList_t).GetField("mStatusLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).Text);
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// Start route on the map's right-click menu starts the route tool that the R key picks,
        /// the auto route tool, at the click.
        /// </summary>
        [Fact]
        public void StartRouteOnTheMapsMenuStartsTheAutoRouteTool()
        {
            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            var right = new MouseEventArgs(MouseButtons.Right, 1, map.ClientSize.Width / 2, map.ClientSize.Height / 2, 0);
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            Raise(map, "OnMouseDown", right);
            Raise(map, "OnMouseUp", right);
            // The private Start route item of the tool belt's menu, opened by the right click
            // above.
            var item = (ToolStripMenuItem)typeof(bc.ToolBelt_t).GetField("mStartRouteItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Module1.GetToolBelt());
            try
            {
                item.PerformClick();
                Assert.Equal(bc.ToolBelt_t.ToolType_t.eAutoRouteCreate, Module1.GetToolBelt().SelectedType);
            }
            finally
            {
                // Hides the menu and ends the route drawing even when the assert fails, so no
                // half-made route or open menu is left for other tests.
                item.Owner.Hide();
                ((bc.FeatureDrawTool_t)Module1.GetToolBelt().GetTool(bc.ToolBelt_t.ToolType_t.eAutoRouteCreate)).AbortDrawing();
                Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
                Module1.GetSelection().Clear();
            }
        }
    }
}
