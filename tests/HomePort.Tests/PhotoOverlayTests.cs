/*
 * Imports photos, GPX tracks and KML overlays into fresh library lists through the main window,
 * then checks the resulting rows or the properties page. Imported creates and selects a new list
 * for each call, and Dispose deletes those lists and the temporary folder. Jpeg makes a small JPEG
 * and lets the test set its EXIF tags through TagLib. Rows returns the data list's items sorted by
 * name so the assertions do not depend on display order.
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
    public unsafe class PhotoOverlayTests : IDisposable
    {
        readonly bc.MainForm_t window;
        /// <summary>
        /// Each test instance gets its own folder, so tests do not see each other's files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "hp-photo-" + Guid.NewGuid().ToString("N"));
        readonly List<bc.DisplayGroup_t> lists = new List<bc.DisplayGroup_t>();

        public PhotoOverlayTests(MainWindowFixture aFixture)
        {
            window = aFixture.Window;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The selection is cleared and the view returned to All Data before the test's lists
            // are deleted.
            Module1.GetSelection().Clear();
            Module1.GetSelection().SelectDisplayGroup(Module1.GetFolderDatabase().AllData.Id);
            Application.DoEvents();
            lists.ForEach(l => l.Delete());
            Application.DoEvents();
            Directory.Delete(folder, true);
        }

        /// <summary>A new library list, selected, with the files imported into it through the main window.</summary>
        bc.ListTag_t Imported(params string[] aFiles)
        {
            // Naming the list by lists.Count gives a second import in the same test a distinct
            // name, such as Photos 1.
            var list = (bc.ListTag_t)((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateChild("Photos " + lists.Count);
            lists.Add(list);
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            Application.DoEvents();
            window.ImportFiles(aFiles, list);
            Application.DoEvents();
            return list;
        }

        /// <summary>The data list's items, in name order.</summary>
        List<bc.NamedIntf_t> Rows()
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // Every row's tag is cast to NamedIntf_t, and the rows are then sorted by name.
            return Enumerable.Range(0, list.VirtualListSize).Select(i => (bc.NamedIntf_t)list.Items[i].Tag).OrderBy(t => t.Name).ToList();
        }

        static double Latitude(bc.WaypointTag_t aWaypoint) => aWaypoint.Position.Latitude / Module1.SemicirclesPerDegree;

        /// <summary>A small JPEG whose EXIF tags TagLibSharp writes (big-endian, as exiftool does).</summary>
        string Jpeg(string aName, Action<TagLib.Image.ImageTag> aTags)
        {
            string path = Path.Combine(folder, aName);
            // Saving an 8 by 8 bitmap gives a plain JPEG with no EXIF data yet.
            using (var bitmap = new System.Drawing.Bitmap(8, 8)) bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            using (var file = TagLib.File.Create(path))
            {
                // Passing true creates the TIFF IFD tag, so the cast to ImageTag holds and the
                // EXIF fields can be set. Save then writes them into the file.
                file.GetTag(TagLib.TagTypes.TiffIFD, true);
                aTags((TagLib.Image.ImageTag)file.Tag);
                file.Save();
            }
            return path;
        }

        [Fact]
        public void ABigEndianPhotoLandsAtItsLatitude()
        {
            // The latitude is 45° 30' 44.28", that is 45 + 0.5 + 0.0123 degrees.
            string photo = Jpeg("harbour.jpg", t => { t.Latitude = 45 + 30 / 60.0 + 44.28 / 3600; t.Longitude = -122.75; });
            // MM after the Exif header is the TIFF big-endian byte order mark.
            Assert.Contains("Exif\0\0MM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(photo)));
            Imported(photo);
            // The expected value is (latitude − 45) × 60 = 30 + 44.28 / 60 = 30.738 minutes,
            // rounded to 3 places.
            Assert.Equal(30.738, Math.Round((Latitude((bc.WaypointTag_t)Rows().Single()) - 45) * 60, 3));
        }

        [Fact]
        public void GeotaggedPhotoFilesCarryTheTracksPositionsThatAnImportReadsBack()
        {
            var start = new DateTime(2026, 5, 1, 9, 0, 0, DateTimeKind.Utc);
            string gpx = Path.Combine(folder, "walk.gpx");
            // The track has three points a minute apart, at latitudes 44.0, 44.1 and 44.2.
            File.WriteAllText(gpx, @"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><trk><name>Stroll</name><trkseg>
<trkpt lat=""44.0"" lon=""-121.0""><time>2026-05-01T09:00:00Z</time></trkpt><trkpt lat=""44.1"" lon=""-121.0""><time>2026-05-01T09:01:00Z</time></trkpt>
<trkpt lat=""44.2"" lon=""-121.0""><time>2026-05-01T09:02:00Z</time></trkpt></trkseg></trk></gpx>");
            Imported(gpx);
            Module1.GetSelection().TrackInsert(((bc.TrackTag_t)Rows().Single()).Id);
            string photos = Directory.CreateDirectory(Path.Combine(folder, "photos")).FullName;
            string[] files = { Path.Combine(photos, "pier1.jpg"), Path.Combine(photos, "pier2.jpg") };
            // Jpeg always writes into folder, so each photo is moved into photos, leaving exactly
            // these two in the geotagged folder. They are taken 30 s and 90 s after the first
            // point, halfway along each leg.
            File.Move(Jpeg("pier1.jpg", t => t.DateTime = start.AddSeconds(30)), files[0]);
            File.Move(Jpeg("pier2.jpg", t => t.DateTime = start.AddSeconds(90)), files[1]);
            string result;
            try
            {
                result = MainWindowFixture.GeoTagPhotos(photos, false);
            }
            finally
            {
                // Whatever the geotagging did, saved options with CreateWaypoints set are written
                // back for later tests.
                var options = new bc.GeoTagOptions_t { CreateWaypoints = true };
                options.Save();
            }
            Assert.Equal("2 of 2 photos were geotagged.", result);
            Imported(files);
            // Read in name order, pier1 lands at 44.05 (halfway between 44.0 and 44.1) and pier2
            // at 44.15 (halfway between 44.1 and 44.2).
            Assert.Equal(new[] { 44.05, 44.15 }, Rows().Select(r => Math.Round(Latitude((bc.WaypointTag_t)r), 6)));
        }

        [Fact]
        public void ATracksNotesShowItsLinksAfterAPhotosNotes()
        {
            string gpx = Path.Combine(folder, "ride.gpx");
            File.WriteAllText(gpx, @"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><trk><name>Ride</name><trkseg>
<trkpt lat=""44.0"" lon=""-121.0""></trkpt><trkpt lat=""44.1"" lon=""-121.0""></trkpt></trkseg></trk></gpx>");
            // Importing the two-point track and the photo together puts exactly two rows in the
            // new list.
            Imported(gpx, Jpeg("dock.jpg", t => { t.Latitude = 44.05; t.Longitude = -121.0; }));
            var data = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // The photo is the only waypoint row.
            int photo = Enumerable.Range(0, data.VirtualListSize).Single(i => data.Items[i].Tag is bc.WaypointTag_t);
            data.Items[photo].Selected = true;
            Application.DoEvents();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var properties = Application.OpenForms.Cast<Form>().Single(f => MainWindowFixture.All(f).OfType<bc.NotesPropertyPage_t>().Any());
            data.Items[photo].Selected = false;
            // With two rows at indices 0 and 1, 1 − photo is the track's row. The page stays open
            // while the selection moves to it.
            data.Items[1 - photo].Selected = true;
            Application.DoEvents();
            var notes = MainWindowFixture.All(properties).OfType<bc.NotesPropertyPage_t>().Single();
            ((TabControl)notes.Parent).SelectedTab = notes;
            Application.DoEvents();
            Assert.True(MainWindowFixture.All(notes).OfType<bc.FilesListView_t>().Single().Visible);
            Assert.True(MainWindowFixture.All(notes).OfType<Button>().Single(b => b.Name == "mFileLinkButton").Visible);
            properties.Hide();
        }

        [Fact]
        public void KmlOverlaysShowTheirImageAndTwoSelectedOpenTheDrawOrderTab()
        {
            string kml = Path.Combine(folder, "charts.kml");
            File.WriteAllText(kml, @"<kml xmlns=""http://www.opengis.net/kml/2.2""><Document>
<GroundOverlay><name>Lake chart</name><Icon><href>lake.png</href></Icon><LatLonBox><north>47.7</north><south>47.5</south><east>-122.2</east><west>-122.4</west></LatLonBox></GroundOverlay>
<GroundOverlay><name>Bay chart</name><Icon><href>bay.png</href></Icon><LatLonBox><north>48.1</north><south>47.9</south><east>-122.5</east><west>-122.7</west></LatLonBox></GroundOverlay>
</Document></kml>");
            // Only bay.png is written, 40 by 20 pixels, and lake.png is left absent.
            using (var image = new System.Drawing.Bitmap(40, 20)) image.Save(Path.Combine(folder, "bay.png"), System.Drawing.Imaging.ImageFormat.Png);
            Imported(kml);
            var data = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            data.Items[0].Selected = true;
            Application.DoEvents();
            var pages = Native.Singleton_t<bc.PageManager_t>.Instance;
            pages.ShowPropertiesPage();
            Application.DoEvents();
            var properties = Application.OpenForms.Cast<Form>().Single(f => MainWindowFixture.All(f).OfType<bc.OverlayPropertiesTab_t>().Any(t => t.Visible));
            var tab = MainWindowFixture.All(properties).OfType<bc.OverlayPropertiesTab_t>().Single(t => t.Visible);
            Assert.Contains(MainWindowFixture.All(tab).OfType<Label>(), l => l.Text == "Number of images: 1");
            Assert.Equal("40 x 20", MainWindowFixture.All(tab).OfType<ListView>().Single().Items.Cast<ListViewItem>().Single().SubItems[4].Text);
            Assert.Contains(MainWindowFixture.All(tab).OfType<TrackBar>(), t => t.Visible);
            // Items[0] stays selected, so this makes two overlays selected at once, which brings
            // up the bulk draw-order tab listing both.
            data.Items[1].Selected = true;
            Application.DoEvents();
            var bulk = MainWindowFixture.All(properties).OfType<bc.BulkEditOverlayDrawOrderTab_t>().Single(t => t.Visible);
            Assert.Equal(2, MainWindowFixture.All(bulk).OfType<bc.OverlayDrawOrderList_t>().Single().VirtualListSize);
            properties.Hide();
        }
    }
}
