/*
 * Exercises library data made through the main window: waypoints made with View > Recenter, and a
 * route made by dropping two waypoints on a route dialog. It also covers tracks drawn from a raw
 * line, deleting selected rows and track points, bulk editing two waypoints, and a track's graph
 * and animator. Most checks find new items by comparing the data list's row tags before and after
 * an action. Each test works on the one window held by the shared fixture.
 */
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
        readonly MainWindowFixture fixture;

        public RouteTrackStoreTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        /// <summary>
        /// Looked up afresh on each use by searching the window's controls; Single throws unless
        /// exactly one data list is there.
        /// </summary>
        bc.FolderDataList_t DataList => MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();

        /// <summary>A waypoint made in View > Recenter at the position; its tag.</summary>
        bc.WaypointTag_t MakeWaypoint(string aPosition)
        {
            var before = Rows();
            fixture.Recenter(aPosition, "mCreateWaypointButton");
            // The new waypoint is the only waypoint tag missing from the earlier snapshot; Single
            // throws if Recenter added none or several.
            return (bc.WaypointTag_t)Rows().Single(r => r is bc.WaypointTag_t && !before.Contains(r));
        }

        /// <summary>
        /// Gives the tags of all rows of the virtual data list in row order, read one index at a
        /// time up to VirtualListSize.
        /// </summary>
        List<object> Rows()
        {
            var list = DataList;
            var rows = new List<object>();
            for (int i = 0; i < list.VirtualListSize; i++)
            {
                rows.Add(list.Items[i].Tag);
            }
            return rows;
        }

        [Fact]
        public void TwoWaypointsDroppedOnTheEmptyRouteDialogMakeARouteRowThroughThem()
        {
            var start = MakeWaypoint("N47 36.000 W122 40.000");
            var end = MakeWaypoint("N47 37.000 W122 41.000");
            var before = Rows();
            // The dialog is never shown. Its private drop handler is called by reflection, with
            // each point panel as the sender.
            var dialog = new bc.RouteDialog_t(window);
            var drop = typeof(bc.RouteDialog_t).GetMethod("HandleDragDrop", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var (panel, waypoint) in new[] { ("mStartPointPanel", start), ("mEndPointPanel", end) })
            {
                // The drag payload carries the currently selected display group and a list holding
                // just this one waypoint.
                var data = new DataObject(new bc.DisplayGroupDataDragDrop_t(Module1.GetSelection().SelectedDisplayGroup(), new List<bc.NamedIntf_t> { waypoint }));
                var sender = typeof(bc.RouteDialog_t).GetField(panel, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                drop.Invoke(dialog, new object[] { sender, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            }
            Application.DoEvents();
            // The two drops together make exactly one new row, the route.
            Assert.Equal(before.Count + 1, DataList.VirtualListSize);
            var route = Rows().OfType<bc.RouteTag_t>().Single(r => !before.Contains(r));
            Assert.StartsWith("Route", route.Name);
            Assert.Equal(new[] { start.Name, end.Name }, route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name));
        }

        /// <summary>A drawn line through the positions (latitude, longitude in degrees).</summary>
        static geo.Polyline_t* Line(params double[] aDegrees)
        {
            // The 32-byte block gets the address of the point values at offset 16. It gets the
            // address just past the last value at offsets 20 and 24, each stored as a 32-bit int.
            var line = (byte*)Module1.NewZeroedBlock(32u);
            var points = (int*)Module1.NewZeroedBlock((uint)(aDegrees.Length * 4));
            for (int i = 0; i < aDegrees.Length; i++)
            {
                // Degrees are scaled so that 180 maps to 2^31, then truncated: 47.6 gives
                // 567890120.
                points[i] = (int)(aDegrees[i] * 2147483648.0 / 180.0);
            }
            *(int*)(line + 16) = (int)points;
            *(int*)(line + 20) = *(int*)(line + 24) = (int)(points + aDegrees.Length);
            return (geo.Polyline_t*)line;
        }

        [Fact]
        public void ATrackDrawnIsARowWithItsPointsAndItsSelectedPointsCanBeDeleted()
        {
            int rows = DataList.VirtualListSize;
            Assert.True(new bc.TrackDraw_t().Start(Line(47.6, -122.6, 47.61, -122.61, 47.62, -122.63), null));
            Application.DoEvents();
            Assert.Equal(rows + 1, DataList.VirtualListSize);
            // The newest track is taken to be the last track row.
            var track = Rows().OfType<bc.TrackTag_t>().Last();
            var active = Module1.GetActiveDataInstance();
            Assert.Equal(track, bc.TrackTag_t.Track(active.ActiveTrackId()));
            var stored = Module1.FindTrack(active.ActiveTrackId());
            Assert.Equal(3u, Module1.GetTrackFlags(stored));
            // Deleting the sub-selection from point 1 to point 2 takes out only the middle point.
            // GetTrackFlags drops from 3 to 2, and index 1 then holds the third drawn latitude,
            // 47.62.
            active.SetTrackSubSelection(Module1.GetTrackPoint(stored, 1), Module1.GetTrackPoint(stored, 2));
            Module1.GetUserDataEditor().DeleteSelectedTrackData();
            Assert.Equal(2u, Module1.GetTrackFlags(stored));
            Assert.Equal("47.62", (*(int*)Module1.GetTrackPoint(stored, 1) * 180.0 / 2147483648.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DeleteTakesTheSelectedRowsOut()
        {
            var waypoint = MakeWaypoint("N47 38.000 W122 42.000");
            Assert.True(new bc.TrackDraw_t().Start(Line(47.7, -122.6, 47.71, -122.61), null));
            var track = Rows().OfType<bc.TrackTag_t>().Last();
            int rows = DataList.VirtualListSize;
            // Turned off so the Delete key below acts without a confirmation prompt; the test then
            // expects both rows gone.
            Module1.GetUserSettings().ApplicationOptions.ShowDeleteUserDataConfirmation = false;
            Module1.GetSelection().Set(waypoint);
            // Adds the track to the selection that already holds the waypoint, giving the two
            // items that Delete removes.
            Module1.GetSelection().TrackInsert(track.Id);
            Assert.Equal(2u, Module1.GetSelection().size());
            Module1.HandleKeyDown(new KeyEventArgs(Keys.Delete));
            Application.DoEvents();
            Assert.Equal(rows - 2, DataList.VirtualListSize);
            Assert.DoesNotContain(waypoint, Rows());
            Assert.DoesNotContain(track, Rows());
            Assert.True(Module1.GetSelection().Empty());
        }

        [Fact]
        public void TwoSelectedWaypointsOpenTheBulkEditWhichChangesBoth()
        {
            var first = MakeWaypoint("N47 39.000 W122 43.000");
            var second = MakeWaypoint("N47 40.000 W122 44.000");
            Module1.GetSelection().Set(first);
            Module1.GetSelection().WaypointInsert(second.Id);
            // With two waypoints selected, the properties page is expected to hold a bulk edit
            // tab, found here among its controls.
            var page = typeof(bc.PageManager_t).GetField("mDataPropertiesPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Native.Singleton_t<bc.PageManager_t>.Instance);
            var bulk = MainWindowFixture.All((Control)page).OfType<bc.BulkEditWaypointPropertiesTab_t>().Single();
            var mode = MainWindowFixture.All(bulk).OfType<ComboBox>().Single(c => c.Name == "mDisplayMode");
            // The display mode combo holds DisplayModeTag_t items. Picking the symbol-only one is
            // expected to put that same tag instance on both waypoints.
            var symbolOnly = mode.Items.OfType<bc.DisplayModeTag_t>().Single(m => m.Enum == gdb.DisplayMode_t.kSymbolOnly);
            mode.SelectedItem = symbolOnly;
            Assert.Same(symbolOnly, first.DisplayMode);
            Assert.Same(symbolOnly, second.DisplayMode);
            Module1.GetSelection().Clear();
        }

        [Fact]
        public void GraphShowsTheProfileOfTheSelectedTrackAndTheAnimatorPlaysIt()
        {
            Assert.True(new bc.TrackDraw_t().Start(Line(47.8, -122.6, 47.81, -122.61, 47.82, -122.62), null));
            var track = Rows().OfType<bc.TrackTag_t>().Last();
            var stored = Module1.FindTrack(track.Id);
            // Each point gets 0, 100 and 200 as a double at offset 16, and the byte at offset 13
            // set to 1.
            for (uint i = 0; i < 3; i++)
            {
                // elevations as an imported track holds them
                *(double*)((byte*)Module1.GetTrackPoint(stored, i) + 16) = 100.0 * i;
                *((byte*)Module1.GetTrackPoint(stored, i) + 13) = 1;
            }
            Module1.GetSelection().Set(track);
            bool created = false;
            // Set when the controller raises ProfileCreated, which the Graph command is expected
            // to do for the selected track.
            plt.Module1.GetController().ProfileCreated += (s, e) => created = true;
            // Graph is searched for among the first-level items of every top menu; First throws if
            // no item has that text.
            window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => i.Text == "Graph").PerformClick();
            Application.DoEvents();
            Assert.True(created);
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();

            var animator = Module1.GetAnimator();
            double length = 0;
            // Captures the value the animator passes to Started; the test only bounds it between
            // 2000 and 3000.
            animator.Started += d => length = d;
            animator.Start();
            Assert.True(animator.IsRunning());
            Assert.InRange(length, 2000.0, 3000.0);
            animator.Stop();
            // Clears the selection so that the next test in the collection starts with nothing
            // selected.
            Module1.GetSelection().Clear();
        }
    }
}
