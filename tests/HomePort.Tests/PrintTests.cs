using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// The data list's Print on an imported route opens the print setup; page setup's left
        /// margin of 2 inches is the preview's, whose one route page follows the map page. With no
        /// printer installed, the same Print ends in the program's error message instead.
        /// </summary>
        [Fact]
        public void PrintOfASelectedRouteKeepsThePageSetupMarginForItsPreviewPages()
        {
            string gpx = Path.Combine(Path.GetTempPath(), "hp-print.gpx");
            File.WriteAllText(gpx, @"<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1""><rte><name>Walk</name>
<rtept lat=""47.5"" lon=""-122.25""><name>Start</name></rtept><rtept lat=""47.75"" lon=""-122.5""><name>End</name></rtept></rte></gpx>");
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            var list = folder.CreateList(true, "Print");
            Module1.GetSelection().SelectDisplayGroup(list.Id);
            var data = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            bool printer = PrinterSettings.InstalledPrinters.Count > 0;
            string shown = null;
            int margin = 0;
            bool nextPage = false;
            bool lastPage = false;
            var timer = new Timer { Interval = 200 };
            int step = 0;
            // Each step's click runs after the tick (a dialog opened inside a tick stops the ticks).
            void Later(Form aForm, Action aAction) { step++; aForm.BeginInvoke(aAction); }
            timer.Tick += delegate
            {
                var form = Application.OpenForms.Cast<Form>().Last();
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
            };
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
            Assert.Equal(printer ? "PrintSetupForm_t" : "MessageBoxForm", shown);
            Assert.Equal(printer ? 200 : 0, margin);
            Assert.Equal(printer, nextPage);
            Assert.Equal(printer, lastPage);
            Assert.True(window.Visible);
        }
    }
}
