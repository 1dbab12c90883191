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

        /// <summary>
        /// Draws a route through the points (latitude, longitude in degrees) with the route tool
        /// and gives its tag.
        /// </summary>
        static bc.RouteTag_t DrawRoute(params double[] degrees)
        {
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
            return bc.RouteTag_t.Route(Module1.GetActiveDataInstance().ActiveRouteId());
        }

        [Fact]
        public void ARouteDrawnThroughThreePointsShowsItsThreeStopsInItsProperties()
        {
            var route = DrawRoute(47.6, -122.5, 47.61, -122.51, 47.62, -122.53);
            var page = typeof(bc.PageManager_t).GetField("mDataPropertiesPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Native.Singleton_t<bc.PageManager_t>.Instance);
            var stops = MainWindowFixture.All((Control)page).OfType<bc.MarineRouteStopsPanel_t>().Single();
            var list = MainWindowFixture.All(stops).OfType<ListView>().Single();
            Assert.Equal(route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name), list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(3, list.Items.Count);
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// A route's printed lines read each point's leg, the great-circle distance to the next
        /// point, and the distance run to it, as the route's properties sum them.
        /// </summary>
        [Fact]
        public void ARoutesPrintedLinesReadItsLegsAndTheDistanceRun()
        {
            var route = DrawRoute(47.6, -122.33, 47.65, -122.3, 47.7, -122.25);
            var lines = Enumerable.Range(0, route.GetViaPointCount()).Select(route.GetViaPointItem).ToList();
            Assert.Equal(new[] { "3.73 mi", "4.16 mi", "0 ft" }, lines.Select(l => l.LegLengthString));
            Assert.Equal(new[] { "0 ft", "3.73 mi", "7.89 mi" }, lines.Select(l => l.TotalDistanceString));
            Module1.GetSelection().Clear();
        }
    }
}
