using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class PrintTests
    {
        readonly bc.MainForm_t window;

        public PrintTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        static object Field(object aObject, string aName) =>
            aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);

        int step;

        // Each step's click runs after the tick (a dialog opened inside a tick stops the ticks).
        void Later(Form aForm, Action aAction) { step++; aForm.BeginInvoke(aAction); }

        /// <summary>
        /// Imports the GPX text into a new list, selects its first row and clicks the data list's
        /// Print; each tick while it runs hands the last open form to aTick.
        /// </summary>
        void PrintFirstRow(string aGpx, Action<Form> aTick)
        {
            string gpx = Path.Combine(Path.GetTempPath(), "hp-print.gpx");
            File.WriteAllText(gpx, aGpx);
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            var list = folder.CreateList(true, "Print");
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            var data = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate { aTick(Application.OpenForms.Cast<Form>().Last()); };
            window.ImportFiles(new[] { gpx }, list);
            Application.DoEvents();
            data.Items[0].Selected = true;
            timer.Start();
            ((ToolStripMenuItem)Field(data, "mPrintMenuItem")).PerformClick();
            timer.Stop();
            Module1.GetSelection().SelectDisplayGroup(Module1.GetFolderDatabase().AllData.Id);
            folder.Delete();
            File.Delete(gpx);
            Application.DoEvents();
        }

        /// <summary>
        /// The data list's Print on an imported route opens the print setup; page setup's left
        /// margin of 2 inches is the preview's, whose one route page follows the map page. With no
        /// printer installed, the same Print ends in the program's error message instead.
        /// </summary>
        [Fact]
        public void PrintOfASelectedRouteKeepsThePageSetupMarginForItsPreviewPages()
        {
            bool printer = PrinterSettings.InstalledPrinters.Count > 0;
            string shown = null;
            int margin = 0;
            bool nextPage = false;
            bool lastPage = false;
            PrintFirstRow(@"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><rte><name>Walk</name>
<rtept lat=""47.5"" lon=""-122.25""><name>Start</name></rtept><rtept lat=""47.75"" lon=""-122.5""><name>End</name></rtept></rte></gpx>", form =>
            {
                if (form is bc.PrintSetupForm_t && step == 0)
                    Later(form, () => ((ToolStripButton)Field(form, "mPageSetupButton")).PerformClick());
                else if (form is bc.PrintPageSetupForm_t && step == 1)
                {
                    ((Native.NumericTextBox_t)Field(form, "mMarginsLeft")).Value = 2m;
                    Later(form, () => ((Button)Field(form, "mOkButton")).PerformClick());
                }
                else if (form is bc.PrintSetupForm_t && step == 2)
                    Later(form, () => ((Button)Field(form, "mPrintPreviewButton")).PerformClick());
                else if (form is bc.PrintPreviewForm_t && step == 3)
                {
                    margin = ((bc.PrintController_t)Field(form, "mController")).PrintProperties.PageSettings.Margins.Left;
                    nextPage = ((Button)Field(form, "mNextButton")).Enabled;
                    Later(form, ((Button)Field(form, "mNextButton")).PerformClick);
                }
                else if (form is bc.PrintPreviewForm_t && step == 4)
                {
                    lastPage = !((Button)Field(form, "mNextButton")).Enabled;
                    Later(form, form.Close);
                }
                else if ((form is bc.PrintSetupForm_t && step == 5) || form.GetType().Name == "MessageBoxForm")
                {
                    shown = form.GetType().Name;
                    Later(form, form.Close);
                }
            });
            Assert.Equal(printer ? "PrintSetupForm_t" : "MessageBoxForm", shown);
            Assert.Equal(printer ? 200 : 0, margin);
            Assert.Equal(printer, nextPage);
            Assert.Equal(printer, lastPage);
            Assert.True(window.Visible);
        }

        /// <summary>
        /// A route's first stop that does not fit in the room left on a page (below its notes or
        /// statistics) is left for the next page, which starts with that stop, not the second.
        /// </summary>
        [Fact]
        public void AFirstStopThatDoesNotFitOnAPageStartsTheNextPage()
        {
            var route = RoutePropertiesTests.DrawRoute(47.6, -122.5, 47.61, -122.51);
            var properties = new bc.PrintProperties_t(new PrinterSettings(), route, null, null);
            Type section = typeof(bc.PrintRouteTrackBase_t);
            object page = Activator.CreateInstance(section.GetNestedType("PageDetails_t", BindingFlags.NonPublic));
            using (var printer = new bc.MarineRoutePrinter(new bc.PrintController_t(properties, null), route))
            using (var paper = new System.Drawing.Bitmap(850, 1100))
            using (var graphics = System.Drawing.Graphics.FromImage(paper))
            {
                section.GetField("mPageRect", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(printer, new System.Drawing.RectangleF(1f, 1f, 6.5f, 9f));
                graphics.PageUnit = System.Drawing.GraphicsUnit.Inch;
                graphics.SetClip(new System.Drawing.RectangleF(0f, 0f, 6.5f, 0.1f));
                typeof(bc.MarineRoutePrinter).GetMethod("DrawPageBody", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(printer, new[] { graphics, page });
            }
            Module1.GetSelection().Clear();
            Assert.Equal(0, page.GetType().GetProperty("NextPageStartingNumber").GetValue(page));
        }

        /// <summary>
        /// Imports the GPX text, prints its first row on the printer (the PDF queue) and gives the
        /// printed text that holds aName; empty when no printer is installed.
        /// </summary>
        string PrintFirstRowOnThePrinter(string aGpx, string aName)
        {
            if (PrinterSettings.InstalledPrinters.Count == 0)
                return "";
            DateTime start = DateTime.Now.AddSeconds(-1);
            bool clicked = false;
            PrintFirstRow(aGpx, form =>
            {
                if (form is bc.PrintSetupForm_t && !clicked)
                {
                    clicked = true;
                    form.BeginInvoke((Action)((Button)Field(form, "mPrintButton")).PerformClick);
                }
            });
            return PrintedText(start, aName);
        }

        /// <summary>
        /// A track printed on the printer (the PDF queue) reads like its preview: the table's
        /// headings stand apart, its positions are whole and the page header reads "Page 1", as
        /// the text is measured as the printer's page draws it. Its Statistics section shows the
        /// values of its properties page, each after its label.
        /// </summary>
        [Fact]
        public void APrintedTrackPageHoldsItsTextsWholeAndItsStatistics()
        {
            string text = PrintFirstRowOnThePrinter(@"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><trk><name>Ridge</name><trkseg>
<trkpt lat=""47.50"" lon=""-122.30""><ele>100</ele><time>2025-05-01T10:00:00Z</time></trkpt>
<trkpt lat=""47.51"" lon=""-122.31""><ele>120</ele><time>2025-05-01T10:05:00Z</time></trkpt>
<trkpt lat=""47.52"" lon=""-122.33""><ele>135</ele><time>2025-05-01T10:12:00Z</time></trkpt></trkseg></trk></gpx>", "Ridge");
            if (PrinterSettings.InstalledPrinters.Count == 0)
                return;
            Assert.Contains("Page 1", text);
            Assert.Contains("Leg distance", text);
            Assert.Contains("N47° 30.000' W122° 18.000'", text);
            Assert.Contains("Statistics", text);
            Assert.Contains("Points: 3", text);
            Assert.Contains("Elapsed: 00:12:00", text);
            Assert.Contains("Max elevation: 443 ft", text);
        }

        /// <summary>
        /// A track printed with its statistics alone, on pages too short to hold them all: the
        /// first page is not the last, and the statistics go on over the next pages to the end.
        /// </summary>
        [Fact]
        public unsafe void StatisticsLongerThanAPageGoOnOverTheNextPages()
        {
            var track = TrackStatisticsTests.HillTrack();
            var properties = new bc.PrintProperties_t(new PrinterSettings(), null, track, null) { ShowDirections = false, ShowProfile = false };
            bool firstIsLast;
            int pages = 1;
            using (var printer = new bc.PrintTrack_t(new bc.PrintController_t(properties, null), track))
            {
                Action print = () =>
                {
                    using (var paper = new System.Drawing.Bitmap(850, 1100))
                    using (var graphics = System.Drawing.Graphics.FromImage(paper))
                        printer.PrintPage(graphics, new System.Drawing.RectangleF(1f, 1f, 6.5f, 2f));
                };
                print();
                firstIsLast = printer.IsOnLastPage;
                for (; !printer.IsOnLastPage && pages < 10; pages++)
                {
                    printer.MoveToPage(bc.PrintPagingSectionIntf_t.Selector_t.eNext);
                    print();
                }
            }
            Module1.GetSelection().Clear();
            Module1.EraseStoredTrack(track.Id);
            Assert.False(firstIsLast);
            Assert.InRange(pages, 2, 9);
        }

        /// <summary>
        /// A printed route shows its length and via points under Statistics and its notes (a GPX
        /// route's description) under Notes.
        /// </summary>
        [Fact]
        public void APrintedRouteShowsItsStatisticsAndNotes()
        {
            string text = PrintFirstRowOnThePrinter(@"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><rte><name>Sound</name><desc>Keep to the channel.</desc>
<rtept lat=""47.6"" lon=""-122.33""><name>A</name></rtept><rtept lat=""47.65"" lon=""-122.3""><name>B</name></rtept></rte></gpx>", "Sound");
            if (PrinterSettings.InstalledPrinters.Count == 0)
                return;
            Assert.Contains("Statistics", text);
            Assert.Contains("Length: 3.73 mi", text);
            Assert.Contains("Via points: 2", text);
            Assert.Contains("Notes", text);
            Assert.Contains("Keep to the channel.", text);
        }

        /// <summary>
        /// The text, as Ghostscript reads it, of the PDF holding aName that the PDF queue wrote
        /// into ~/PDF since aStart; empty when none comes within a minute.
        /// </summary>
        static string PrintedText(DateTime aStart, string aName)
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            for (int i = 0; i < 120; i++)
            {
                System.Threading.Thread.Sleep(500);
                foreach (string pdf in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTime(pdf) < aStart)
                        continue;
                    var gs = Process.Start(new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + pdf + "\"")
                        { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
                    string text = gs.StandardOutput.ReadToEnd();
                    gs.WaitForExit();
                    if (text.Contains(aName))
                        return text;
                }
            }
            return "";
        }

        /// <summary>
        /// The data list's Print on an imported geocache, then Print preview: the page after the
        /// map page draws the cache (its ratings, hints and logs) without an error, and it is the
        /// last page, since the cache's text fits on it.
        /// </summary>
        [Fact]
        public void PrintPreviewOfASelectedGeocacheDrawsItsOnePage()
        {
            bool printer = PrinterSettings.InstalledPrinters.Count > 0;
            Exception thrown = null;
            bool lastPage = false;
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown = thrown ?? e.Exception;
            Application.ThreadException += handler;
            PrintFirstRow(@"<gpx version=""1.0"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/0"" xmlns:g=""http://www.groundspeak.com/cache/1/0/1"">
  <wpt lat=""47.6"" lon=""-122.3""><name>GC1ABCD</name><g:cache id=""1"" available=""True"" archived=""False""><g:name>Harbor View</g:name><g:placed_by>Jane</g:placed_by>
    <g:type>Traditional Cache</g:type><g:container>Small</g:container><g:difficulty>2</g:difficulty><g:terrain>3.5</g:terrain>
    <g:short_description>A box.</g:short_description><g:long_description>Behind the bench.</g:long_description><g:encoded_hints>Under the board</g:encoded_hints>
    <g:logs><g:log><g:date>2025-05-01</g:date><g:type>Found it</g:type><g:finder>Tom</g:finder><g:text>Quick find</g:text></g:log></g:logs></g:cache></wpt></gpx>", form =>
            {
                if (form is bc.PrintSetupForm_t && step == 0)
                    Later(form, () => ((Button)Field(form, "mPrintPreviewButton")).PerformClick());
                else if (form is bc.PrintPreviewForm_t && step == 1)
                    Later(form, ((Button)Field(form, "mNextButton")).PerformClick);
                else if (form is bc.PrintPreviewForm_t && step == 2)
                {
                    ((Control)Field(form, "mPagePanel")).Refresh();
                    lastPage = !((Button)Field(form, "mNextButton")).Enabled;
                    Later(form, form.Close);
                }
                else if ((form is bc.PrintSetupForm_t && step == 3) || form.GetType().Name == "MessageBoxForm")
                    Later(form, form.Close);
            });
            Application.ThreadException -= handler;
            Assert.Null(thrown);
            Assert.Equal(printer, lastPage);
        }

        /// <summary>
        /// A printed geocache whose GPX gives a short description and no long one shows the short
        /// description in its details.
        /// </summary>
        [Fact]
        public void APrintedGeocacheShowsItsShortDescriptionWithoutALongOne()
        {
            string gpx = Path.Combine(Path.GetTempPath(), "hp-print-short.gpx");
            File.WriteAllText(gpx, @"<gpx version=""1.0"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/0"" xmlns:g=""http://www.groundspeak.com/cache/1/0/1"">
  <wpt lat=""47.6"" lon=""-122.3""><name>GC1ABCE</name><g:cache id=""2"" available=""True"" archived=""False""><g:name>Gate Post</g:name><g:placed_by>Jane</g:placed_by>
    <g:type>Traditional Cache</g:type><g:container>Small</g:container><g:difficulty>2</g:difficulty><g:terrain>2</g:terrain>
    <g:short_description>A box by the gate.</g:short_description></g:cache></wpt></gpx>");
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            var list = folder.CreateList(true, "Print");
            window.ImportFiles(new[] { gpx }, list);
            Application.DoEvents();
            var cache = Module1.GroupItems(list).OfType<bc.WaypointTag_t>().Single();
            var properties = new bc.PrintProperties_t(new PrinterSettings(), null, null, cache);
            string details;
            using (var printer = new bc.PrintGeoCache_t(new bc.PrintController_t(properties, null), cache))
                details = (string)typeof(bc.PrintGeoCache_t).GetMethod("GetDetailsString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(printer, null);
            folder.Delete();
            File.Delete(gpx);
            Application.DoEvents();
            Assert.Contains("A box by the gate.", details);
        }
    }
}
