/*
 * Imports four hand-made files into a new list: a GPX file, a KML file with three ground overlays
 * and two geotagged JPEGs. The test then sets links, notes, display mode, colours and a draw order
 * on the imported items and lets Idle write the library. It then rebuilds the folder database from
 * the library files and checks that each value came back. A random eight-character key goes into
 * every name, so this run's items are told apart from any others in the library. Cleanup selects
 * All Data, deletes the list and removes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class LibraryFileTests
    {
        /// <summary>
        /// The fixture is taken only so the shared main window exists; nothing is kept.
        /// </summary>
        public LibraryFileTests(MainWindowFixture aFixture) { }

        /// <summary>A small JPEG whose EXIF GPS tags TagLibSharp writes.</summary>
        static string Jpeg(string aFolder, string aName, double aLatitude, double aLongitude)
        {
            string path = Path.Combine(aFolder, aName);
            // A blank 8×8 bitmap saved as JPEG gives TagLib a file to write GPS tags into.
            using (var bitmap = new System.Drawing.Bitmap(8, 8)) bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            using (var file = TagLib.File.Create(path))
            {
                // Passing true creates the TIFF IFD tag when the file has none, so the Latitude
                // and Longitude setters have a tag to write into.
                file.GetTag(TagLib.TagTypes.TiffIFD, true);
                ((TagLib.Image.ImageTag)file.Tag).Latitude = aLatitude;
                ((TagLib.Image.ImageTag)file.Tag).Longitude = aLongitude;
                file.Save();
            }
            return path;
        }

        [Fact]
        public unsafe void LinksNotesDisplayModeColoursOverlaysAndPhotosAreReadBackFromTheLibraryFiles()
        {
            string key = Guid.NewGuid().ToString("N").Substring(0, 8);
            string folder = Path.Combine(Path.GetTempPath(), "hp-kept-" + key);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "data.gpx"), @"<?xml version=""1.0""?>
<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <wpt lat=""47.6"" lon=""-122.33""><name>Camp " + key + @"</name></wpt>
  <wpt lat=""47.62"" lon=""-122.35""><name>Lake " + key + @"</name></wpt>
  <rte><name>Plan Route " + key + @"</name><desc>Leave at dawn</desc><rtept lat=""47.6"" lon=""-122.33""><name>Camp " + key + @"</name></rtept><rtept lat=""47.62"" lon=""-122.35""><name>Lake " + key + @"</name></rtept></rte>
  <trk><name>Hill Track " + key + @"</name><trkseg><trkpt lat=""47.6"" lon=""-122.3""/><trkpt lat=""47.61"" lon=""-122.31""/></trkseg></trk>
</gpx>");
            // Two overlays share the name Field but have different boxes; both must come back as
            // separate items.
            File.WriteAllText(Path.Combine(folder, "charts.kml"), @"<kml xmlns=""http://www.opengis.net/kml/2.2""><Document>
<GroundOverlay><name>Field " + key + @"</name><Icon><href>field.png</href></Icon><LatLonBox><north>47.7</north><south>47.5</south><east>-122.2</east><west>-122.4</west></LatLonBox></GroundOverlay>
<GroundOverlay><name>Field " + key + @"</name><Icon><href>field.png</href></Icon><LatLonBox><north>47.8</north><south>47.6</south><east>-122.2</east><west>-122.4</west></LatLonBox></GroundOverlay>
<GroundOverlay><name>Bay " + key + @"</name><Icon><href>bay.png</href></Icon><LatLonBox><north>48.1</north><south>47.9</south><east>-122.5</east><west>-122.7</west></LatLonBox></GroundOverlay>
</Document></kml>");
            string pier = Jpeg(folder, "Pier" + key + ".jpg", 47.61, -122.34), summit = Jpeg(folder, "Summit" + key + ".jpg", 47.63, -122.3);
            // The list is made directly under All Data, which is where it is looked up after the
            // rebuild.
            var list = (bc.ListTag_t)((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateChild("Kept " + key);
            try
            {
                foreach (string file in new[] { "data.gpx", "charts.kml", Path.GetFileName(pier), Path.GetFileName(summit) })
                    Assert.True(Module1.ImportUserDataFile(Path.Combine(folder, file), list));
                var items = Module1.GroupItems(list);
                var camp = items.OfType<bc.WaypointTag_t>().Single(w => w.Name == "Camp " + key);
                camp.Links = new List<string> { "https://example.org/camp", Path.Combine(folder, "camp.txt") };
                camp.DisplayMode = bc.DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.kSymbolAndName);
                var track = items.OfType<bc.TrackTag_t>().Single();
                track.Notes = "Steep first half";
                track.Links = new List<string> { "https://example.org/hill" };
                // Colours are compared only as the same integer casts after reloading.
                track.Color = (gdb.Color_t)10;
                items.OfType<bc.RouteTag_t>().Single().Color = (gdb.Color_t)13;
                items.OfType<bc.KmlOverlayTag_t>().Single(o => o.Name == "Bay " + key).DrawOrder = 3;
                // Idle writes the edited values to the library files before they are read again.
                Application.RaiseIdle(EventArgs.Empty);

                // The library files read again, as the next start and a restore read them.
                Module1.RestoreFolderDatabase(Module1.GetFolderDatabase());
                list = Module1.GetFolderDatabase().AllData.Children.OfType<bc.ListTag_t>().Single(l => l.Name == "Kept " + key);
                items = Module1.GroupItems(list);
                // Nine items with the key stripped: the route's points share the waypoints' names
                // yet do not add items, and the two Field overlays stay distinct.
                Assert.Equal(new[] { "Bay", "Camp", "Field", "Field", "Hill Track", "Lake", "Pier", "Plan Route", "Summit" }, items.Select(i => i.Name.Replace(key, "").Trim()).OrderBy(n => n));
                camp = items.OfType<bc.WaypointTag_t>().Single(w => w.Name == "Camp " + key);
                Assert.Equal(new[] { "https://example.org/camp", Path.Combine(folder, "camp.txt") }, camp.Links);
                Assert.Equal(gdb.DisplayMode_t.kSymbolAndName, camp.DisplayMode.Enum);
                track = items.OfType<bc.TrackTag_t>().Single();
                Assert.Equal("Steep first half", track.Notes);
                Assert.Equal(new[] { "https://example.org/hill" }, track.Links);
                Assert.Equal((gdb.Color_t)10, track.Color);
                var route = items.OfType<bc.RouteTag_t>().Single();
                // The route's GPX desc element comes back as its Notes.
                Assert.Equal("Leave at dawn", route.Notes);
                Assert.Equal((gdb.Color_t)13, route.Color);
                var bay = items.OfType<bc.KmlOverlayTag_t>().Single(o => o.Name == "Bay " + key);
                Assert.Equal(3, bay.DrawOrder);
                var overlay = Module1.FindKmlGroundOverlay(bay.Id);
                // Bay's box reads back as north, south, east and west from its KML.
                Assert.Equal(new[] { 48.1, 47.9, -122.5, -122.7 }, new[] { overlay.mNorth, overlay.mSouth, overlay.mEast, overlay.mWest });
                // The image href is resolved against the KML file's folder.
                Assert.Equal(Path.Combine(folder, "bay.png"), overlay.mImagePath);
                var photo = items.OfType<bc.WaypointTag_t>().Single(w => w.Name == "Pier" + key);
                Assert.True(photo.IsGeotaggedPhoto);
                Assert.Equal(pier, photo.PhotoWaypoint.FilePath);
                // Positions are kept in semicircles; dividing by SemicirclesPerDegree gives
                // degrees, checked to 6 places.
                Assert.Equal(47.61, photo.Position.Latitude / Module1.SemicirclesPerDegree, 6);
            }
            finally
            {
                // All Data is selected before the list is deleted, so the list is not the current
                // group when it goes.
                Module1.GetSelection().SelectDisplayGroup(Module1.GetFolderDatabase().AllData.Id);
                list.Delete();
                Application.DoEvents();
                Directory.Delete(folder, true);
            }
        }
    }
}
