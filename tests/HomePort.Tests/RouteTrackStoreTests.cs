using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class RouteTrackStoreTests
    {
        readonly bc.MainForm_t window;

        public RouteTrackStoreTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        bc.FolderDataList_t DataList => MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();

        /// <summary>A waypoint made in View > Recenter at the position; its tag.</summary>
        bc.WaypointTag_t MakeWaypoint(string aPosition)
        {
            window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => i.Text == "Recenter").PerformClick();
            var recenter = Application.OpenForms.OfType<bc.RecenterForm_t>().Single();
            MainWindowFixture.All(recenter).OfType<TextBox>().Single(c => c.Name == "mPositionText").Text = aPosition;
            MainWindowFixture.All(recenter).OfType<Button>().Single(c => c.Name == "mCreateWaypointButton").PerformClick();
            Application.DoEvents();
            recenter.Close();
            return (bc.WaypointTag_t)Rows().Last(r => r is bc.WaypointTag_t);
        }

        List<object> Rows()
        {
            var list = DataList;
            var rows = new List<object>();
            var retrieve = typeof(bc.FolderDataList_t).GetMethod("HandleRetrieveVirtualItem", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 0; i < list.VirtualListSize; i++)
            {
                var args = new RetrieveVirtualItemEventArgs(i);
                retrieve.Invoke(list, new object[] { list, args });
                rows.Add(args.Item.Tag);
            }
            return rows;
        }

        [Fact]
        public void TwoWaypointsDroppedOnTheEmptyRouteDialogMakeARouteRowThroughThem()
        {
            var start = MakeWaypoint("N47 36.000 W122 40.000");
            var end = MakeWaypoint("N47 37.000 W122 41.000");
            int rows = DataList.VirtualListSize;
            var dialog = new bc.RouteDialog_t(window);
            var drop = typeof(bc.RouteDialog_t).GetMethod("HandleDragDrop", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var (panel, waypoint) in new[] { ("mStartPointPanel", start), ("mEndPointPanel", end) })
            {
                var data = new DataObject(new bc.DisplayGroupDataDragDrop_t(Module1.GetSelection().SelectedDisplayGroup(), new List<bc.NamedIntf_t> { waypoint }));
                var sender = typeof(bc.RouteDialog_t).GetField(panel, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                drop.Invoke(dialog, new object[] { sender, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            }
            Application.DoEvents();
            Assert.Equal(rows + 1, DataList.VirtualListSize);
            var route = Rows().OfType<bc.RouteTag_t>().Last();
            Assert.StartsWith("Route", route.Name);
            Assert.Equal(new[] { start.Name, end.Name }, route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name));
        }
    }
}
