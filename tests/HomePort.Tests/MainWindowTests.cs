using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>The one main window a process has, shared by the tests that work through it.</summary>
    public sealed class MainWindowFixture : IDisposable
    {
        internal readonly bc.MainForm_t Window;

        public MainWindowFixture()
        {
            new bc.InitializerBase_t().Run(new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true });
            Window = new bc.MainForm_t(new bc.CommandLineInfo_t(new string[0]));
            Window.Show();
            Application.DoEvents();
            StopDeviceSearches();
        }

        /// <summary>
        /// Stops the device manager's 2-second search timer. Its searches end on the thread that
        /// started them only under a message loop's context, which the tests have not: a search a
        /// tick starts here would end on a worker thread and touch the library from there.
        /// </summary>
        internal static void StopDeviceSearches() =>
            ((Timer)typeof(bc.DeviceManager_t).GetField("mTimer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Module1.GetDeviceManager())).Stop();

        internal static System.Collections.Generic.IEnumerable<Control> All(Control aControl) =>
            aControl.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Closes the message boxes that are open; the text of the last one, or null.</summary>
        internal static string AnswerMessageBoxes()
        {
            string message = null;
            foreach (Form lForm in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                message = string.Join("\n", lForm.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(lForm)));
                lForm.Close();
            }
            return message;
        }

        /// <summary>
        /// Geotag Photos on the selected track through its wizard: the photos' folder, whether the
        /// photos are imported, Next to the last page and Finish; the wizard's confirmation text.
        /// </summary>
        internal static string GeoTagPhotos(string aFolder, bool aImport)
        {
            string result = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<bc.GeoTagDialog_t>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                var buttons = All(dialog).OfType<Button>().ToList();
                All(dialog).OfType<TextBox>().Single(t => t.Name == "mFolderText").Text = aFolder;
                buttons.Single(b => b.Name == "mNextButton").PerformClick();
                All(dialog).OfType<CheckBox>().Single(c => c.Name == "mCreateWaypointsOption").Checked = aImport;
                for (int page = 1; page < 3; page++) buttons.Single(b => b.Name == "mNextButton").PerformClick();
                result = All(dialog).OfType<Label>().Single(l => l.Name == "mConfirmation").Text;
                buttons.Single(b => b.Name == "mFinishButton").PerformClick();
            };
            timer.Start();
            Module1.GetUserDataEditor().GeoTagPhotos();
            return result;
        }

        /// <summary>View > Recenter: types the position and clicks the button (mCreateWaypointButton or mRecenterButton).</summary>
        internal void Recenter(string aPosition, string aButton)
        {
            Window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => i.Text == "Recenter").PerformClick();
            var recenter = Application.OpenForms.OfType<bc.RecenterForm_t>().Single();
            All(recenter).OfType<TextBox>().Single(c => c.Name == "mPositionText").Text = aPosition;
            All(recenter).OfType<Button>().Single(c => c.Name == aButton).PerformClick();
            Application.DoEvents();
            recenter.Close();
        }

        public void Dispose()
        {
            Window.Close();
            Window.Dispose();
        }
    }

    [CollectionDefinition("MainWindow")]
    public class MainWindowCollection : ICollectionFixture<MainWindowFixture> { }

    [Collection("MainWindow")]
    public class MainWindowTests
    {
        readonly bc.MainForm_t window;

        public MainWindowTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        [Fact]
        public void TheMainWindowHostsTheLibraryAndOwnsTheDialogs()
        {
            Assert.Same(window, Module1.GetApplication().MainWindowHandle);
            Assert.Same(window, Module1.GetMainForm());
            Assert.Contains(MainWindowFixture.All(window), c => c is bc.FolderList_t);
            Assert.Contains(MainWindowFixture.All(window), c => c is bc.FolderDataList_t);
            Assert.NotNull(window.MainMenuStrip);
        }
    }
}
