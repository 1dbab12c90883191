/*
 * Exercises the user data editor's commands against the live library behind the shared main
 * window: copy and paste, invert, join, direct route, filter, geotagging and photo sharing. Items
 * are made through the same native calls the tools use. At and Track fill zeroed native blocks
 * with degree values scaled so that 180 degrees is 2^31, and Items reads a list back through its
 * data store keys. The constructor snapshots the library's items and Dispose erases those a test
 * added. Dialogs opened by a command are driven by WinForms timers that tick while the dialog is
 * modal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class EditorCommandTests : System.IDisposable
    {
        /// <summary>
        /// The items in 'all data' when the test began; Dispose treats any item not in this
        /// snapshot as the test's own.
        /// </summary>
        readonly List<bc.NamedIntf_t> before;

        public EditorCommandTests(MainWindowFixture aFixture) { before = Items(AllData); }

        /// <summary>The items a test made leave the library again.</summary>
        public void Dispose()
        {
            // The selection is cleared before erasing, so no erased item is left selected.
            Module1.GetSelection().Clear();
            foreach (var item in Items(AllData).Except(before))
            {
                if (item is bc.WaypointTag_t w) Module1.EraseStoredWaypoint(w.Id);
                else if (item is bc.RouteTag_t r) Module1.EraseStoredRoute(r.Id);
                else if (item is bc.TrackTag_t t) Module1.EraseStoredTrack(t.Id);
            }
        }

        static bc.UserDataEditor_t Editor => Module1.GetUserDataEditor();

        static bc.ListTag_t AllData => (bc.ListTag_t)Module1.GetFolderDatabase().AllData;

        internal static geo.Position_t* At(double aLatitude, double aLongitude)
        {
            // Eight zeroed bytes read as two 32-bit ints, latitude first and longitude second.
            var position = (int*)Module1.NewZeroedBlock(8u);
            // Degrees scale so that 180 degrees is 2^31: 90 gives 1073741824, and 47.5 gives
            // 566697073 once the cast truncates 566697073.78 toward zero.
            position[0] = (int)(aLatitude * 2147483648.0 / 180.0);
            position[1] = (int)(aLongitude * 2147483648.0 / 180.0);
            return (geo.Position_t*)position;
        }

        /// <summary>A waypoint stored in the selected list (as the waypoint tool makes it); its tag.</summary>
        internal static bc.WaypointTag_t Waypoint(double aLatitude, double aLongitude)
        {
            Assert.True(Module1.CreateWaypointAt(At(aLatitude, aLongitude)));
            // CreateWaypointAt returns only success, so the new waypoint is taken to be the last
            // waypoint key in 'all data', and its tag is fetched again by id.
            return bc.WaypointTag_t.Waypoint(((bc.WaypointTag_t)Items(AllData).Last(i => i is bc.WaypointTag_t)).Id);
        }

        /// <summary>A track drawn through the positions (latitude, longitude in degrees), each a minute after the last.</summary>
        internal static bc.TrackTag_t Track(params double[] aDegrees)
        {
            // A zeroed 32-byte block is passed to TrackDraw_t.Start as the polyline. Offset 16
            // gets the first coordinate's address, and offsets 20 and 24 get the address just past
            // the last, each address cast to a 32-bit int.
            var line = (byte*)Module1.NewZeroedBlock(32u);
            // One int per degree value, latitudes and longitudes interleaved: Track(47.1, -122.1,
            // 47.2, -122.2) gives four ints and so two points.
            var points = (int*)Module1.NewZeroedBlock((uint)(aDegrees.Length * 4));
            for (int i = 0; i < aDegrees.Length; i++)
            {
                points[i] = (int)(aDegrees[i] * 2147483648.0 / 180.0);
            }
            *(int*)(line + 16) = (int)points;
            *(int*)(line + 20) = *(int*)(line + 24) = (int)(points + aDegrees.Length);
            // Start must succeed, and the track it makes is then read back as the active track.
            Assert.True(new bc.TrackDraw_t().Start((geo.Polyline_t*)line, null));
            var track = bc.TrackTag_t.Track(Module1.GetActiveDataInstance().ActiveTrackId());
            var stored = Module1.FindTrack(track.Id);
            // GetTrackFlags serves as the point count here and in Count. Point i gets 1000000000 +
            // 60 i at offset 8, so neighbouring points are 60 apart, and byte 12 of every point is
            // set to 1.
            for (uint i = 0; i < Module1.GetTrackFlags(stored); i++)
            {
                var point = (byte*)Module1.GetTrackPoint(stored, i);
                *(uint*)(point + 8) = 1000000000u + 60 * i;
                point[12] = 1;
            }
            return track;
        }

        /// <summary>
        /// Reads a list through its data store keys; geotagged photo keys come back as waypoint
        /// tags, and keys of any other type are skipped.
        /// </summary>
        static List<bc.NamedIntf_t> Items(bc.ListTag_t aList)
        {
            var items = new List<bc.NamedIntf_t>();
            var keys = new List<bc.FolderDataListCache_t.KeyTag_t>();
            Module1.CollectDataStoreKeys(aList.DataStore, keys);
            foreach (var key in keys)
            {
                switch (key.Type)
                {
                    case bc.FolderDataListCache_t.KeyType_t.eWaypoint:
                    case bc.FolderDataListCache_t.KeyType_t.eGeotaggedPhoto: items.Add(bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)key.Key)); break;
                    case bc.FolderDataListCache_t.KeyType_t.eRoute: items.Add(bc.RouteTag_t.Route((gdb.RouteId_t*)key.Key)); break;
                    case bc.FolderDataListCache_t.KeyType_t.eTrack: items.Add(bc.TrackTag_t.Track((gdb.TrackId_t*)key.Key)); break;
                }
            }
            return items;
        }

        /// <summary>
        /// Scales the first int of point aIndex back to degrees, the inverse of At's scaling.
        /// 566697073 gives about 47.49999993, which is why the tests compare to six decimals.
        /// </summary>
        internal static double Latitude(bc.TrackTag_t aTrack, uint aIndex) =>
            *(int*)Module1.GetTrackPoint(Module1.FindTrack(aTrack.Id), aIndex) * 180.0 / 2147483648.0;

        internal static uint Count(bc.TrackTag_t aTrack) => Module1.GetTrackFlags(Module1.FindTrack(aTrack.Id));

        /// <summary>
        /// Clears the selection, then inserts in argument order; the join and direct route tests
        /// depend on that order.
        /// </summary>
        static void Select(params bc.NamedIntf_t[] aItems)
        {
            var selection = Module1.GetSelection();
            selection.Clear();
            foreach (var item in aItems)
            {
                if (item is bc.WaypointTag_t w) selection.WaypointInsert(w.Id);
                else if (item is bc.RouteTag_t r) selection.RouteInsert(r.Id);
                else if (item is bc.TrackTag_t t) selection.TrackInsert(t.Id);
            }
        }

        [Fact]
        public void CopyThenPasteIntoAnotherListMakesCopiesThere()
        {
            // Waypoint stores into the selected list, so 'all data' is selected before items are
            // made.
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var waypoint = Waypoint(47.1, -122.1);
            var track = Track(47.1, -122.1, 47.2, -122.2);
            Select(waypoint, track);
            Editor.Copy();
            // The new child list is selected so that Paste puts the copies there.
            var list = (bc.ListTag_t)AllData.CreateChild("Pasted");
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            Editor.Paste();
            var pasted = Items(list);
            Assert.Equal(2, pasted.Count);
            Assert.Equal(waypoint.Name, pasted.OfType<bc.WaypointTag_t>().Single().Name);
            Assert.NotSame(waypoint, pasted.OfType<bc.WaypointTag_t>().Single());
            // The pasted track keeps both points of the copied one.
            Assert.Equal(2u, Count(pasted.OfType<bc.TrackTag_t>().Single()));
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
        }

        [Fact]
        public void InvertTrackReversesItsPointsAndUndoAndRedoTakeItBackAndAgain()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var track = Track(47.3, -122.3, 47.4, -122.4, 47.5, -122.5);
            Select(track);
            Editor.InvertTrack();
            // The first point was 47.3; after inverting, the last point, 47.5, comes first.
            Assert.Equal(47.5, Latitude(track, 0), 6);
            Editor.Undo();
            Assert.Equal(47.3, Latitude(track, 0), 6);
            Editor.Redo();
            Assert.Equal(47.5, Latitude(track, 0), 6);
            // After redo the former first point, 47.3, is last again.
            Assert.Equal(47.3, Latitude(track, 2), 6);
        }

        [Fact]
        public void JoinTracksMakesOneTrackOfThePointsOfBothInOrder()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            // The second track is made first but selected second, so the expected 48.1 to 48.4
            // order follows the selection, not creation.
            var second = Track(48.3, -122.3, 48.4, -122.4);
            var first = Track(48.1, -122.1, 48.2, -122.2);
            Select(first, second);
            Editor.JoinTracks(Module1.GetSelection().Trks());
            // The joined track is taken to be the last track key in 'all data'.
            var joined = Items(AllData).OfType<bc.TrackTag_t>().Last();
            Assert.Equal(4u, Count(joined));
            Assert.Equal(new[] { 48.1, 48.2, 48.3, 48.4 }, Enumerable.Range(0, 4).Select(i => System.Math.Round(Latitude(joined, (uint)i), 6)));
        }

        [Fact]
        public void ADirectRouteFromThreeWaypointsGoesThroughThemInTheOrderSelected()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var a = Waypoint(46.1, -121.1);
            var b = Waypoint(46.2, -121.2);
            var c = Waypoint(46.3, -121.3);
            // Selected as c, a, b, unlike their creation order a, b, c, so the route's via points
            // must follow the selection.
            Select(c, a, b);
            Editor.CreateDirectRoute();
            var route = Items(AllData).OfType<bc.RouteTag_t>().Last();
            Assert.Equal(new[] { c.Name, a.Name, b.Name }, route.ViaPoints.Select(p => bc.WaypointTag_t.Waypoint(p.WaypointId).Name));
        }

        [Fact]
        public void FilterTrackLeavesFewerPoints()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            // Five points on one meridian, the first four 0.001 degree apart and the last 0.097
            // degree beyond them; the filter is expected to leave three.
            var track = Track(45.0, -120.0, 45.001, -120.0, 45.002, -120.0, 45.003, -120.0, 45.1, -120.0);
            Select(track);
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<bc.TrackFilterDialog_t>().FirstOrDefault();
                if (dialog == null) return;
                // Stopping on the first tick that finds the dialog keeps later ticks from setting
                // it up again while it closes.
                timer.Stop();
                var controls = MainWindowFixture.All(dialog).ToList();
                controls.OfType<RadioButton>().Single(r => r.Name == "mDistanceOption").Checked = true;
                controls.OfType<Native.NumericTextBox_t>().Single(t => t.Name == "mDistance").Value = 200m;
                // With the original not kept, Count(track) below reads the filtered points of this
                // same track.
                controls.OfType<CheckBox>().Single(c => c.Name == "mSaveOriginal").Checked = false;
                controls.OfType<Button>().Single(b => b.Name == "mOk").PerformClick();
            };
            timer.Start();
            Editor.FilterSelectedTrack();
            Assert.Equal(3u, Count(track));
        }
    

        /// <summary>A JPEG file whose EXIF says it was taken at aTaken (UTC).</summary>
        static void Photo(string aPath, System.DateTime aTaken)
        {
            var jpeg = new System.IO.MemoryStream();
            // An 8 by 8 bitmap saved as JPEG gives a valid image, and the EXIF segment is spliced
            // into it afterwards.
            using (var bitmap = new System.Drawing.Bitmap(8, 8)) bitmap.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
            // Little-endian TIFF header: 'II', 42, and the first directory at offset 8.
            var tiff = new List<byte> { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 };
            // IFD0: the EXIF directory at 26; EXIF: DateTimeOriginal, 20 characters at 44
            tiff.AddRange(new byte[] { 1, 0, 0x69, 0x87, 4, 0, 1, 0, 0, 0, 26, 0, 0, 0, 0, 0, 0, 0 });
            // 26 is the 8-byte header plus IFD0's 18 bytes (a count, one 12-byte entry, a next
            // offset), and 44 is 26 plus this directory's 18 bytes.
            tiff.AddRange(new byte[] { 1, 0, 0x03, 0x90, 2, 0, 20, 0, 0, 0, 44, 0, 0, 0, 0, 0, 0, 0 });
            // The 19 characters of 'yyyy:MM:dd HH:mm:ss' plus the zero fill the 20 bytes, leaving
            // tiff 64 bytes long.
            tiff.AddRange(System.Text.Encoding.ASCII.GetBytes(aTaken.ToString("yyyy:MM:dd HH:mm:ss") + "\0"));
            // The length counts its own two bytes, the six of 'Exif\0\0' and the TIFF data: 8 + 64
            // = 72, which fits the single low byte written here.
            var app1 = new List<byte> { 0xFF, 0xE1, 0, (byte)(8 + tiff.Count) };
            app1.AddRange(System.Text.Encoding.ASCII.GetBytes("Exif\0\0"));
            app1.AddRange(tiff);
            var bytes = jpeg.ToArray().ToList();
            // Index 2 is just after the JPEG's start-of-image marker.
            bytes.InsertRange(2, app1);
            System.IO.File.WriteAllBytes(aPath, bytes.ToArray());
        }

        [Fact]
        public void GeotaggingTwoPhotosAgainstATrackPutsThemAtItsPositionsAtTheirTimes()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            var track = Track(44.0, -121.0, 44.1, -121.0, 44.2, -121.0);
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "geotag-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            // start is 1000000000 seconds after the base day given here. With track times read as
            // seconds from that day, a at start + 30 lies halfway between points 0 and 1 (44.0,
            // 44.1), giving 44.05. b at start + 90 lies halfway between points 1 and 2, giving
            // 44.15.
            var start = new System.DateTime(1989, 12, 31, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(1000000000);
            Photo(System.IO.Path.Combine(folder, "a.jpg"), start.AddSeconds(30));
            Photo(System.IO.Path.Combine(folder, "b.jpg"), start.AddSeconds(90));
            Select(track);
            MainWindowFixture.GeoTagPhotos(folder, true);
            // Only photo waypoints whose file lies in this test's folder are counted, sorted by
            // name.
            var photos = Items(AllData).OfType<bc.WaypointTag_t>().Where(w => w.IsGeotaggedPhoto && w.PhotoWaypoint.FilePath.StartsWith(folder)).OrderBy(w => w.Name).ToList();
            Assert.Equal(new[] { "a", "b" }, photos.Select(p => p.Name));
            Assert.Equal(new[] { 44.05, 44.15 }, photos.Select(p => System.Math.Round(*(int*)Module1.GetWaypointPosition2(Module1.FindWaypoint(p.Id)) * 180.0 / 2147483648.0, 6)));
            System.IO.Directory.Delete(folder, true);
        }
    

        [Fact]
        public void ShareSelectedPhotosOpensThePhotoShareWizardOnTheSelectedPhotoWaypoint()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            // The photo path need not exist; the test only checks that the wizard opens, and the
            // timer closes it.
            var photo = bc.WaypointTag_t.Waypoint(Module1.StorePhotoWaypoint(AllData.ListId, At(43.0, -120.0), "/tmp/photo.jpg"));
            Select(photo);
            bool opened = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<bc.PhotoShareDialog_t>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                opened = true;
                dialog.Close();
            };
            timer.Start();
            Editor.ShareSelectedPhotos();
            Assert.True(opened);
        }
    }
}
