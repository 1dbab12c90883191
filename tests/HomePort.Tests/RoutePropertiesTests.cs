using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class RoutePropertiesTests
    {
        public RoutePropertiesTests(MainWindowFixture aFixture) { }

        [Fact]
        public void ARouteDrawnThroughThreePointsShowsItsThreeStopsInItsProperties()
        {
            double[] degrees = { 47.6, -122.5, 47.61, -122.51, 47.62, -122.53 };
            var line = (byte*)Module1.NewZeroedBlock(32u);
            var points = (int*)Module1.NewZeroedBlock((uint)(degrees.Length * 4));
            for (int i = 0; i < degrees.Length; i++)
            {
                points[i] = (int)(degrees[i] * 2147483648.0 / 180.0);
            }
            *(int*)(line + 16) = (int)points;
            *(int*)(line + 20) = *(int*)(line + 24) = (int)(points + degrees.Length);
            Assert.True(new bc.RouteDraw_t().Start((geo.Polyline_t*)line, null));
            Application.DoEvents();
            var route = bc.RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId());
            var page = typeof(bc.PageManager_t).GetField("mDataPropertiesPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Native.Singleton_t<bc.PageManager_t>.Instance);
            var stops = MainWindowFixture.All((Control)page).OfType<bc.MarineRouteStopsPanel_t>().Single();
            var list = MainWindowFixture.All(stops).OfType<ListView>().Single();
            Assert.Equal(route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name), list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(3, list.Items.Count);
            Module1.GetSelection().Clear();
        }
    }
}
