using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class ActiveItemTests
    {
        readonly bc.MainForm_t window;

        public ActiveItemTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        static void Raise(Control aControl, string aHandler, System.EventArgs aArgs) =>
            typeof(Control).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aControl, new object[] { aArgs });

        /// <summary>
        /// A waypoint's row clicked, then a route's: the route is the active item and no waypoint
        /// is, so the Tools menu offers all the route's edit tools.
        /// </summary>
        [Fact]
        public void SelectingARouteAfterAWaypointLeavesNoActiveWaypointAndEnablesTheRouteEditTools()
        {
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            var camp = EditorCommandTests.Waypoint(47.60, -122.33);
            var route = RoutePropertiesTests.DrawRoute(47.60, -122.34, 47.615, -122.32, 47.63, -122.30);
            Module1.GetSelection().Set((object)camp);
            Module1.GetSelection().Set((object)route);

            Assert.False(Module1.GetActiveDataInstance().ActiveWaypointIsKnown());
            var tools = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Tools").DropDownItems.OfType<ToolStripItem>();
            Assert.All(new[] { "Move point", "Insert tool", "Erase tool", "Divide tool" }, t => Assert.True(tools.Single(i => i.Text == t).Enabled, t));
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// A route's row Ctrl+clicked beside a waypoint's, then the waypoint's taken out: the route
        /// is the active route and no waypoint is active.
        /// </summary>
        [Fact]
        public unsafe void ARouteAddedToAWaypointsSelectionIsActiveOnceTheWaypointIsTakenOut()
        {
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            var camp = EditorCommandTests.Waypoint(47.60, -122.33);
            var route = RoutePropertiesTests.DrawRoute(47.60, -122.34, 47.615, -122.32, 47.63, -122.30);
            Module1.GetSelection().Set((object)camp);
            Module1.InsertTaggedItem(new ListViewItem { Tag = route });
            Module1.EraseTaggedItem(new ListViewItem { Tag = camp });

            Assert.Equal(route, bc.RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId()));
            Assert.False(Module1.GetActiveDataInstance().ActiveWaypointIsKnown());
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// With the find results open the map starts further right; a waypoint tool click 50 px
        /// inside its left edge makes a waypoint and does not pan the map.
        /// </summary>
        [Fact]
        public unsafe void AWaypointToolClickNearTheMapsLeftEdgeWithTheFindResultsOpenMakesAWaypoint()
        {
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            var toolbar = MainWindowFixture.All(window).OfType<bc.FindToolbar_t>().Single();
            toolbar.FindTextCombo.Text = "camp";
            toolbar.GoButton.PerformClick();
            Application.DoEvents();
            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            int before = list.DataCache.CurrentCache.Count;
            var center = Module1.GetMainMapCenter();

            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eWaypointCreate);
            Raise(map, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, map.ClientSize.Height / 2, 0));
            var click = new MouseEventArgs(MouseButtons.Left, 1, 50, map.ClientSize.Height / 2, 0);
            Raise(map, "OnMouseDown", click);
            Raise(map, "OnMouseUp", click);
            Raise(map, "OnMouseClick", click);
            Application.DoEvents();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            Raise(MainWindowFixture.All(bc.FindController_t.Instance.View).OfType<bc.FindTopResultsPanel_t>().Single().CloseButton, "OnClick", System.EventArgs.Empty);

            var after = Module1.GetMainMapCenter();
            Assert.Equal(before + 1, list.DataCache.CurrentCache.Count);
            Assert.Equal(*(long*)&center, *(long*)&after);
        }
    }
}
