/*
 * Checks that user-facing texts are filled in: every menu item the tool belt holds in a private
 * field has a caption. It also checks the column headings of the printed track table and of the
 * track points list. A two-point GPX file is imported into a new list so that a track exists to
 * print. The list folder and the file are removed before the assertions, so a failure leaves no
 * data in the shared window.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class TextTests
    {
        readonly bc.MainForm_t window;

        public TextTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        /// <summary>
        /// Each item of the map's right-click menu has its text; an imported track's printed table
        /// and the track points list head their columns with the headings the program's string
        /// table keeps under the numbers the code names.
        /// </summary>
        [Fact]
        public void TheMapMenuAPrintedTrackAndTheTrackPointsListShowTheirTexts()
        {
            // Collects every private ToolStripMenuItem field of the tool belt, so that new items
            // are checked without being listed here.
            var menu = typeof(bc.ToolBelt_t).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(ToolStripMenuItem)).Select(f => (ToolStripMenuItem)f.GetValue(Module1.GetToolBelt())).ToList();
            Assert.DoesNotContain(menu, i => string.IsNullOrEmpty(i.Text));
            Assert.Contains(menu, i => i.Text == "Find nearest places");

            string gpx = Path.Combine(Path.GetTempPath(), "hp-texts.gpx");
            // Two points five minutes apart at 100 m and 120 m elevation, which gives one leg for
            // the leg columns.
            File.WriteAllText(gpx, @"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><trk><name>Hike</name><trkseg>
<trkpt lat=""47.50"" lon=""-122.30""><ele>100</ele><time>2025-05-01T10:00:00Z</time></trkpt>
<trkpt lat=""47.51"" lon=""-122.31""><ele>120</ele><time>2025-05-01T10:05:00Z</time></trkpt></trkseg></trk></gpx>");
            // Creates a new list folder and list and selects the list before the import, so the
            // data list shows that list and its first row is taken as the imported track.
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            var list = folder.CreateList(true, "Texts");
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            window.ImportFiles(new[] { gpx }, list);
            Application.DoEvents();
            var track = (bc.TrackTag_t)MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single().Items[0].Tag;
            string[] printed;
            // The print section is built on a controller given two nulls. Only its private column
            // collection is read, taking each column's Heading property by reflection.
            using (var section = new bc.PrintTrack_t(new bc.PrintController_t(null, null), track))
                printed = ((IEnumerable)typeof(bc.PrintTrack_t).GetField("mColumnCollection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(section)).Cast<object>()
                    .Select(c => (string)c.GetType().GetProperty("Heading").GetValue(c)).ToArray();
            string[] listed;
            using (var points = new bc.TrackPointsList_t())
                listed = points.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
            // Selects All Data again before the temporary folder is deleted.
            Module1.GetSelection().SelectDisplayGroup(Module1.GetFolderDatabase().AllData.Id);
            folder.Delete();
            File.Delete(gpx);
            Application.DoEvents();

            // The printed headings are compared in order. The points list is only checked for one
            // heading and for no blank one.
            Assert.Equal(new[] { "Index", "Elevation", "Leg distance", "Leg time", "Leg speed", "Leg course", "Time", "Position" }, printed);
            Assert.Contains("Leg distance", listed);
            Assert.DoesNotContain("", listed);
        }
    }
}
