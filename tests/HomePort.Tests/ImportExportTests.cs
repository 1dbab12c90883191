/*
 * Imports files through the shared main window into fresh library lists and checks the rows the
 * data list then shows. The files are a GPX trip, an exported list read back in, a JPEG with GPS
 * tags, a KML ground overlay, a GPX 1.0 geocache and a text file that fails. Each test gets its
 * own temp folder and new list folders. Import answers any message box from a timer and returns
 * its text, and Rows reduces the data list to sorted strings. Dispose deletes the list folders and
 * reselects 'all data'.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class ImportExportTests : IDisposable
    {
        readonly bc.MainForm_t window;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test writes into its own folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "hp-import-" + Guid.NewGuid().ToString("N"));

        public ImportExportTests(MainWindowFixture aFixture)
        {
            window = aFixture.Window;
            Directory.CreateDirectory(folder);
        }

        readonly System.Collections.Generic.List<bc.ListFolderTag_t> folders = new System.Collections.Generic.List<bc.ListFolderTag_t>();

        /// <summary>
        /// The lists made here go with their data, and the library goes back to 'all data', as
        /// the other tests expect it.
        /// </summary>
        public void Dispose()
        {
            // A spare list folder is selected while the test's folders are deleted, so none of
            // them is the selection; it is deleted last, after 'all data' is selected again.
            var spare = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            Module1.GetSelection().SelectDisplayGroup(spare.Id);
            Application.DoEvents();
            folders.ForEach(f => f.Delete());
            Module1.GetSelection().SelectDisplayGroup(Module1.GetFolderDatabase().AllData.Id);
            Application.DoEvents();
            spare.Delete();
            Application.DoEvents();
        }

        const string Trip = @"<?xml version=""1.0""?>
<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <wpt lat=""47.5"" lon=""-122.25""><ele>56.2</ele><time>2026-05-01T10:00:00Z</time><name>Space Needle</name><sym>Flag, Blue</sym></wpt>
  <wpt lat=""47.75"" lon=""-122.5""><name>Kerry Park</name></wpt>
  <rte><name>Walk</name><rtept lat=""47.5"" lon=""-122.25""><name>Space Needle</name></rtept><rtept lat=""47.6"" lon=""-122.4""><name>Turn</name></rtept>
    <rtept lat=""47.75"" lon=""-122.5""><name>Kerry Park</name></rtept></rte>
  <trk><name>Morning</name><trkseg><trkpt lat=""47.6"" lon=""-122.3""><ele>10</ele><time>2026-05-01T09:00:00Z</time></trkpt>
    <trkpt lat=""47.61"" lon=""-122.34""><ele>20</ele><time>2026-05-01T09:10:00Z</time></trkpt></trkseg></trk>
</gpx>";

        string Write(string aName, string aText)
        {
            string lPath = Path.Combine(folder, aName);
            File.WriteAllText(lPath, aText);
            return lPath;
        }

        /// <summary>A new list of the library, selected, so the data list shows its rows.</summary>
        bc.ListTag_t NewList()
        {
            folders.Add(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true));
            var list = folders.Last().CreateList(true, "Import");
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            Application.DoEvents();
            return list;
        }

        /// <summary>Imports through the main window; the text of the message shown, if any, is answered and returned.</summary>
        string Import(bc.DisplayGroup_t aTarget, params string[] aFiles)
        {
            string message = null;
            var timer = new Timer { Interval = 200 };
            // The latest non-null text is kept, so a later tick that finds no box does not clear
            // the message already caught.
            timer.Tick += delegate { message = MainWindowFixture.AnswerMessageBoxes() ?? message; };
            timer.Start();
            window.ImportFiles(aFiles, aTarget);
            timer.Stop();
            Application.DoEvents();
            return message;
        }

        /// <summary>The data list's rows: each item's name, and a waypoint's position in degrees.</summary>
        string[] Rows()
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Tag).Select(t =>
                t is bc.WaypointTag_t w ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.0000} {2:0.0000}", w.Name, w.Position.Latitude / Module1.SemicirclesPerDegree, w.Position.Longitude / Module1.SemicirclesPerDegree)
                : ((bc.NamedIntf_t)t).Name).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void AGpxFileImportsIntoAListAsRowsOfItsNamesAndPositions()
        {
            var list = NewList();
            Assert.Null(Import(list, Write("trip.gpx", Trip)));
            // Two waypoints, the route Walk and the track Morning make four rows; the route's
            // points, Turn among them, add no rows.
            Assert.Equal(new[] { "Kerry Park 47.7500 -122.5000", "Morning", "Space Needle 47.5000 -122.2500", "Walk" }, Rows());
        }

        [Fact]
        public void AListExportedAsGpxImportsAgainToTheSameRows()
        {
            var list = NewList();
            Import(list, Write("trip.gpx", Trip));
            string[] rows = Rows();
            string exported = Path.Combine(folder, "export.gpx");
            // The same list is written out and read into a second new list, whose rows must equal
            // those of the first import.
            Module1.WriteGpxFile(exported, list);
            var again = NewList();
            Assert.Null(Import(again, exported));
            Assert.Equal(rows, Rows());
        }

        [Fact]
        public void AJpegWithGpsTagsBecomesAPhotoWaypointAtItsPosition()
        {
            var list = NewList();
            string photo = Path.Combine(folder, "lake.jpg");
            // Both values are passed as positive; the N and W reference letters give the sign, so
            // 122.25 comes back as -122.2500.
            File.WriteAllBytes(photo, JpegWithGps(47.5, 122.25));
            Assert.Null(Import(list, photo));
            Assert.Equal(new[] { "lake 47.5000 -122.2500" }, Rows());
            var list2 = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            Assert.True(((bc.WaypointTag_t)list2.Items[0].Tag).IsGeotaggedPhoto);
        }

        [Fact]
        public void AKmlGroundOverlayBecomesAnOverlayRowWhosePropertiesOpen()
        {
            var list = NewList();
            Assert.Null(Import(list, Write("overlay.kml", @"<kml xmlns=""http://www.opengis.net/kml/2.2""><Document>
<GroundOverlay><name>Lake chart</name><Icon><href>chart.png</href></Icon>
<LatLonBox><north>47.7</north><south>47.5</south><east>-122.2</east><west>-122.4</west></LatLonBox></GroundOverlay></Document></kml>")));
            Assert.Equal(new[] { "Lake chart" }, Rows());
            var data = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            data.Items[0].Selected = true;
            Application.DoEvents();
            // Single throws unless exactly one open form has a visible OverlayPropertiesTab_t;
            // that form is only hidden afterwards.
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var properties = Application.OpenForms.Cast<Form>().Single(f => MainWindowFixture.All(f).OfType<bc.OverlayPropertiesTab_t>().Any(t => t.Visible));
            properties.Hide();
        }

        [Fact]
        public void AGeocacheOfAGpx10FileBecomesAGeocacheWithItsNameAndLogs()
        {
            var list = NewList();
            Assert.Null(Import(list, Write("cache.gpx", @"<gpx version=""1.0"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/0"" xmlns:g=""http://www.groundspeak.com/cache/1/0/1"">
  <wpt lat=""47.55"" lon=""-122.3""><name>GC12345</name><url>http://example.invalid/</url><g:cache id=""12345""><g:name>Lakeside Hide</g:name><g:container>Small</g:container>
    <g:logs><g:log><g:date>2025-05-01</g:date><g:type>Found it</g:type><g:finder>Walker</g:finder><g:text>Nice one</g:text></g:log></g:logs></g:cache></wpt></gpx>")));
            // The row shows the waypoint name GC12345, while the cache's own name and its log come
            // from the cache's extension elements.
            Assert.Equal(new[] { "GC12345 47.5500 -122.3000" }, Rows());
            var cache = ((bc.WaypointTag_t)MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single().Items[0].Tag).GeoCache;
            Assert.Equal("Lakeside Hide", cache.Name);
            Assert.Equal("Nice one", cache.Logs.Single().LogText);
        }

        [Fact]
        public void ATextFileNamedGpxIsReportedAsNotImported()
        {
            var list = NewList();
            string message = Import(list, Write("notes.gpx", "this is not a gpx file"));
            Assert.Contains("could not be imported", message);
            Assert.Contains("notes.gpx", message);
            Assert.Empty(Rows());
        }

        /// <summary>
        /// A small JPEG with an EXIF segment of GPS tags: latitude north, longitude west, each in
        /// degrees and minutes.
        /// </summary>
        static byte[] JpegWithGps(double aLatitude, double aLongitude)
        {
            byte[] jpeg;
            using (var bitmap = new System.Drawing.Bitmap(8, 8))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }
            var tiff = new BinaryWriter(new MemoryStream());
            // IFD0 holds one entry, tag 0x8825, a LONG pointing to the GPS directory at 26 = 8 + 2
            // + 12 + 4.
            tiff.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 }); tiff.Write(8u);
            tiff.Write((ushort)1); tiff.Write((ushort)0x8825); tiff.Write((ushort)4); tiff.Write(1u); tiff.Write(26u); tiff.Write(0u);
            // Four GPS entries make the directory 2 + 4 × 12 + 4 = 54 bytes, so it ends at 80,
            // where the latitude's rationals start.
            tiff.Write((ushort)4);
            // Each reference letter is ASCII of count 2, the letter and its zero, held inside the
            // 4-byte value field.
            tiff.Write((ushort)1); tiff.Write((ushort)2); tiff.Write(2u); tiff.Write(new byte[] { (byte)'N', 0, 0, 0 });
            // Three RATIONALs of 8 bytes each start at 80, so the longitude's three follow at 104.
            tiff.Write((ushort)2); tiff.Write((ushort)5); tiff.Write(3u); tiff.Write(80u);
            tiff.Write((ushort)3); tiff.Write((ushort)2); tiff.Write(2u); tiff.Write(new byte[] { (byte)'W', 0, 0, 0 });
            tiff.Write((ushort)4); tiff.Write((ushort)5); tiff.Write(3u); tiff.Write(104u);
            tiff.Write(0u);
            foreach (double value in new[] { aLatitude, aLongitude })
            {
                // Each value becomes whole degrees, whole minutes and zero seconds, each over 1:
                // 47.5 gives 47, 30, 0 and 122.25 gives 122, 15, 0. Minutes are rounded, so a
                // value comes back exact only when its fraction is a whole number of minutes.
                tiff.Write((uint)value); tiff.Write(1u); tiff.Write((uint)Math.Round((value - (uint)value) * 60)); tiff.Write(1u); tiff.Write(0u); tiff.Write(1u);
            }
            byte[] body = ((MemoryStream)tiff.BaseStream).ToArray();
            var app1 = new MemoryStream();
            // The big-endian length counts its own two bytes and the six of 'Exif\0\0' as well as
            // the body: 128 + 8 = 136.
            app1.Write(new byte[] { 0xFF, 0xE1, (byte)((body.Length + 8) >> 8), (byte)(body.Length + 8) }, 0, 4);
            app1.Write(new byte[] { (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }, 0, 6);
            app1.Write(body, 0, body.Length);
            // APP1 goes right after the JPEG's two-byte start-of-image marker.
            return jpeg.Take(2).Concat(app1.ToArray()).Concat(jpeg.Skip(2)).ToArray();
        }
    }
}
