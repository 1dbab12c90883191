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
        internal static bc.RouteTag_t DrawRoute(params double[] degrees)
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

        internal static T Field<T>(object aOwner, string aName) =>
            (T)aOwner.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aOwner);

        /// <summary>
        /// OK in a stop's route planning entry (as a double click on the stop opens it) writes its
        /// layover, fuel on board and speed onto the route's via point: the stop's row and its leg
        /// show them in bold in the user's units, the entry opens with them again, the library file
        /// keeps them for the next start, and No fuel added clears the fuel.
        /// </summary>
        [Fact]
        public void AStopsRoutePlanningEntryKeepsItsLayoverFuelAndSpeedAtOk()
        {
            var route = DrawRoute(47.60, -122.33, 47.62, -122.33, 47.64, -122.31);
            var pages = Native.Singleton_t<bc.PageManager_t>.Instance;
            var stops = MainWindowFixture.All(Field<Control>(pages, "mDataPropertiesPage")).OfType<bc.MarineRouteStopsPanel_t>().Single();
            var controller = Field<bc.MarineRoutePlanningController_t>(stops, "mController");
            var plan = controller.RoutePlan.RoutePlanningWaypointCollection;
            System.Func<bc.RoutePlanningEntryForm_t> entry = () => new bc.RoutePlanningEntryForm_t(null, controller, plan[1], plan[2]);
            var ok = typeof(bc.RoutePlanningEntryForm_t).GetMethod("HandleOkButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var form = entry())
            {
                Field<RadioButton>(form, "mLayoverDurationRadioButton").Checked = true;
                var layover = Field<DateTimePicker>(form, "mLayoverDurationTextBox");
                layover.Value = layover.Value.Date.AddMinutes(30);
                Field<RadioButton>(form, "mFuelOnBoardRadioButton").Checked = true;
                Field<Native.NumericTextBox_t>(form, "mFuelOnBoardTextBox").Value = 40m;
                Field<RadioButton>(form, "mOtherSpeedRadioButton").Checked = true;
                Field<Native.NumericTextBox_t>(form, "mSpeedTextBox").Value = 5.5m;
                ok.Invoke(form, new object[] { null, System.EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Application.DoEvents();
            var row = MainWindowFixture.All(stops).OfType<ListView>().Single().Items[1];
            foreach (var (column, text) in new[] { ("SpeedToNextPointString", "12.3 mph"), ("FuelInTankAtDepartureString", "10.6 gal") })
            {
                Assert.Equal(text, row.SubItems[column].Text);
                Assert.True(row.SubItems[column].Font.Bold);
            }
            var leg = MainWindowFixture.All(Field<Control>(pages, "mRouteTripViewPage")).OfType<Native.BindingListView_t>().Single().Items[1];
            Assert.Equal(new[] { "10.6 gal", "12.3 mph" }, new[] { leg.Text, leg.SubItems["SpeedString"].Text });
            Assert.Equal(new[] { true, false }, new[] { leg.Font.Bold, leg.SubItems["FuelInTankAtEndString"].Font.Bold });
            using (var form = entry())
            {
                Assert.True(Field<RadioButton>(form, "mLayoverDurationRadioButton").Checked);
                Assert.Equal(System.TimeSpan.FromMinutes(30), Field<DateTimePicker>(form, "mLayoverDurationTextBox").Value.TimeOfDay);
                Assert.Equal(new[] { 40m, 5.5m }, new[] { Field<Native.NumericTextBox_t>(form, "mFuelOnBoardTextBox").Value, Field<Native.NumericTextBox_t>(form, "mSpeedTextBox").Value });
                Assert.True(Field<RadioButton>(form, "mOtherSpeedRadioButton").Checked);
            }

            // the library file read into a list of its own, as the next start reads it
            Application.RaiseIdle(System.EventArgs.Empty);
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            try
            {
                var read = folder.CreateList(true, "Read");
                Module1.StoreGpxFile(Module1.ReadGpxFile(Module1.LibraryGpxPath), read.ListId);
                var back = Module1.GroupItems(read).OfType<bc.RouteTag_t>().Last(r => r.Name == route.Name).ViaPoints[1];
                Assert.Equal(System.TimeSpan.FromMinutes(30), back.LayoverTime);
                Assert.Equal(new double?[] { 40, 5.5 }, new[] { back.FuelOnBoard, back.Speed });
            }
            finally
            {
                folder.Delete();
                Application.DoEvents();
            }

            using (var form = entry())
            {
                Field<RadioButton>(form, "mFuelNoChangesRadioButton").Checked = true;
                ok.Invoke(form, new object[] { null, System.EventArgs.Empty });
            }
            Assert.False(route.ViaPoints[1].FuelIsSet);
            Assert.Equal(5.5, route.ViaPoints[1].Speed);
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

        public class Leg
        {
            public string Name { get; set; }
            public string SpeedString { get; set; }
        }

        /// <summary>
        /// The route planning lists' control, bound without columns of its own, makes one column
        /// per property and shows each row's values in it; a change
        /// of the source's properties builds them again; a column that matches no property stays
        /// empty.
        /// </summary>
        [Fact]
        public void ABindingListViewWithoutColumnsShowsEachPropertyOfItsRows()
        {
            using (var form = new Form())
            {
                var legs = new System.ComponentModel.BindingList<Leg> { new Leg { Name = "Leg 1", SpeedString = "12.3 mph" } };
                var list = new Native.BindingListView_t { View = View.Details };
                var other = new Native.BindingListView_t { View = View.Details };
                other.Columns.Add(new ColumnHeader { Name = "DepthString" });
                form.Controls.Add(list);
                form.Controls.Add(other);
                list.DataSource = legs;
                other.DataSource = legs;
                Assert.Equal(new[] { "Leg 1", "12.3 mph" }, new[] { list.Items[0].Text, list.Items[0].SubItems["SpeedString"].Text });
                typeof(Native.BindingListView_t).GetMethod("HandleMetaDataChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { null, System.EventArgs.Empty });
                Assert.Equal("12.3 mph", list.Items[0].SubItems["SpeedString"].Text);
                Assert.Equal("", other.Items[0].Text);
            }
        }
    }
}
