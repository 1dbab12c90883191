/*
 * Drives a device round trip through the shared main window. A folder next to the test binaries is
 * announced as an arriving volume. A list's waypoints are sent to it and read back as GPX, then
 * received into another list. A GPI file put into it is listed by the GPI file manager, and the
 * volume's removal detaches its device group. Modal dialogs are answered by polling WinForms
 * timers, and device searches are waited out by pumping the window's messages. The finally block
 * restores the selection, folders and synchronization context for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// Being in the MainWindow collection, these tests share one MainWindowFixture with the
    /// collection's other classes, and xUnit runs the collection's tests one at a time rather than
    /// in parallel.
    /// </summary>
    [Collection("MainWindow")]
    public class DeviceTests
    {
        readonly bc.MainForm_t window;

        public DeviceTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        /// <summary>
        /// Tells the device manager that a volume arrived or went (as the window's WM_DEVICECHANGE
        /// does), and waits for its search to end.
        /// </summary>
        static void Broadcast(int aEvent, Func<bool> aDone)
        {
            // Only the event code in wParam is filled in; the window handle and lParam stay zero.
            var message = Message.Create(IntPtr.Zero, 0x219, (IntPtr)aEvent, IntPtr.Zero);
            Module1.GetDeviceManager().HandleDeviceBroadcastMessage(ref message);
            PumpUntil(aDone);
        }

        static void PumpUntil(Func<bool> aDone)
        {
            // Polls for at most ten seconds and returns without failing on timeout, so the
            // caller's following assertions report the missing result; DoEvents lets work posted
            // to this thread run between checks.
            for (DateTime end = DateTime.Now.AddSeconds(10); !aDone() && DateTime.Now < end; )
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Clicks the device toolbar's button whose text starts with aText; the device selection
        /// dialog that opens gets the device group chosen and OK. Returns the dialog's prompt.
        /// </summary>
        string ClickDeviceButton(string aText, bc.DisplayGroup_t aDeviceGroup)
        {
            string prompt = null;
            var timer = new Timer { Interval = 100 };
            // PerformClick below shows the dialog modally and does not return until it closes;
            // this timer's ticks still fire inside the dialog's message loop, which is how the
            // dialog gets answered.
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<bc.DeviceSelectionDialog_t>().FirstOrDefault();
                // Checking prompt keeps a later tick, arriving before Stop runs, from answering
                // the dialog a second time.
                if (dialog == null || prompt != null) return;
                prompt = dialog.Controls.Find("mPromptLabel", true).Single().Text;
                ((bc.DisplayGroupSelectionList_t)dialog.Controls.Find("mSelectLocationList", true).Single()).SelectDisplayGroup(aDeviceGroup);
                ((Button)dialog.Controls.Find("mOkButton", true).Single()).PerformClick();
            };
            timer.Start();
            // Single throws unless exactly one toolbar item's text starts with aText, so a missing
            // or duplicated button fails the test here.
            MainWindowFixture.All(window).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>())
                .Single(i => i.Text != null && i.Text.StartsWith(aText)).PerformClick();
            timer.Stop();
            Application.DoEvents();
            return prompt;
        }

        /// <summary>
        /// The test's .config names the device folder DeviceTests.device in the test's folder. Its
        /// search ends on the window thread, as under the program's message loop.
        /// </summary>
        [Fact]
        public void TheNamedFolderArrivesAsADeviceThatTakesAndGivesAListsWaypointsAsGpxAndListsItsGpiFile()
        {
            string device = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceTests.device");
            string source = Path.Combine(Path.GetTempPath(), "hp-device-" + Guid.NewGuid().ToString("N") + ".gpx");
            File.WriteAllText(source, @"<?xml version=""1.0""?><gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1"">
<wpt lat=""47.5"" lon=""-122.25""><name>Space Needle</name></wpt><wpt lat=""47.75"" lon=""-122.5""><name>Kerry Park</name></wpt></gpx>");
            var context = System.Threading.SynchronizationContext.Current;
            // The previous context is kept in context and put back in finally, so other tests on
            // this thread see it unchanged.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(device);
            var manager = Module1.GetDeviceManager();
            // Waits until the manager lists a device for the new folder; Single below then
            // requires it to be the only one.
            Broadcast(0x8000, () => manager.Devices.Count > 0);
            var all = (bc.ListTag_t)Module1.GetFolderDatabase().AllData;
            // A library folder of an earlier test's database can hold a new folder's id; such a
            // folder is passed over.
            var folders = new System.Collections.Generic.List<bc.ListFolderTag_t>();
            do folders.Add(all.CreateListFolder(true));
            while (!Module1.GetDisplayGroupManager().Groups.Contains(folders.Last()) && folders.Count < 5);
            var folder = folders.Last();
            try
            {
                // The device's parent display group is what both the send and the receive dialogs
                // are told to choose.
                var group = manager.Devices.Single().Parent;
                Assert.True(group.DescendsFrom(manager.Group));

                var list = folder.CreateList(true, "Trip");
                // Fills the new list Trip from the temporary GPX file, asserting that the import
                // reports success.
                Assert.True(Module1.ImportUserDataFile(source, list));
                Module1.GetSelection().SelectDisplayGroup(list.Id);
                Application.DoEvents();
                Assert.Equal("Choose the device to send to.", ClickDeviceButton("Send Trip to Device", group));
                var sent = Module1.ReadGpxFile(Path.Combine(device, "Trip.gpx"));
                // Names are sorted before comparing, so the order in which waypoints were written
                // to Trip.gpx does not matter.
                Assert.Equal(new[] { "Kerry Park", "Space Needle" }, sent.Waypoints.Select(w => w.Name).OrderBy(n => n));

                var received = folder.CreateList(true, "Received");
                Module1.GetSelection().SelectDisplayGroup(received.Id);
                Application.DoEvents();
                Assert.Equal("Choose the device to receive from.", ClickDeviceButton("Receive from Device", group));
                // The received list must hold the same two names that the send wrote into the
                // device folder.
                Assert.Equal(new[] { "Kerry Park", "Space Needle" }, Module1.GroupItems(received).Select(i => i.Name).OrderBy(n => n));

                // Eight characters are written, which is the 8 the file manager's row is expected
                // to show below.
                File.WriteAllText(Path.Combine(device, "poi.gpi"), "GRMREC00");
                string row = null;
                var timer = new Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    var dialog = Application.OpenForms.OfType<bc.GpiFileManagerDialog_t>().FirstOrDefault();
                    if (dialog == null || row != null) return;
                    // Each row becomes its second and third column texts and its checked state,
                    // rows joined by commas; with one file this gives 'poi.gpi 8 True'.
                    row = string.Join(", ", ((ListView)dialog.Controls.Find("mGpiFileList", true).Single()).Items.Cast<ListViewItem>()
                        .Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.Checked));
                    dialog.Close();
                };
                timer.Start();
                window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                    .Single(i => i.Text == "Gpi file manager").PerformClick();
                timer.Stop();
                Assert.Equal("poi.gpi 8 True", row);

                // The folder is deleted before the removal broadcast, so the search that follows
                // finds no device, and the detached group is left with no parent.
                Directory.Delete(device, true);
                Broadcast(0x8004, () => manager.Devices.Count == 0);
                Assert.Empty(manager.Devices);
                Assert.Null(group.Parent);
            }
            finally
            {
                // Runs even after a failed assertion; 'all data' is selected before the folders
                // are deleted, so none of the deleted lists is left as the selection.
                if (Directory.Exists(device)) Directory.Delete(device, true);
                File.Delete(source);
                Module1.GetSelection().SelectDisplayGroup(all.Id);
                Application.DoEvents();
                folders.ForEach(f => f.Delete());
                Application.DoEvents();
                MainWindowFixture.StopDeviceSearches();
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
