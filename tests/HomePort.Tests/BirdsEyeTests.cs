/*
 * Tests of the BirdsEye imagery download flow, run against the shared main window. The tests pick
 * the BirdsEye tool through the tool belt, pump messages so the download dialog appears, and then
 * check which of its pages is visible. JnxDevice_t is fed to the device manager in place of a
 * plugged-in unit. Each test that opens the dialog closes it and goes back to the hand tool, so
 * the next test finds exactly one dialog.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class BirdsEyeTests
    {
        /// <summary>
        /// The parameter is unused: the window these tests act on is made and held by the
        /// collection fixture.
        /// </summary>
        public BirdsEyeTests(MainWindowFixture aFixture) { }

        [Fact]
        public void TheDeviceListTellsItsListenersOfAnotherChosenDevice()
        {
            using (var combo = new bc.BirdsEyeDeviceComboBox_t())
            {
                combo.Items.Add("Oregon 650");
                combo.Items.Add("Montana 680");
                int changes = 0;
                // An anonymous delegate ignores the event's arguments and only counts how many
                // times the event was raised.
                combo.SelectedIndexChanged += delegate { changes++; };
                // The index goes from -1 (nothing chosen) to 1, which is one change, so exactly
                // one event is expected.
                combo.SelectedIndex = 1;
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void TheBirdsEyeToolOpensTheDownloadDialogOnTheNoDevicePage()
        {
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
            // Pumps pending messages so the dialog opened by the tool is registered in OpenForms
            // before the lookup.
            Application.DoEvents();
            // Single throws if an earlier test left its dialog open, which is why every test here
            // closes its own.
            var dialog = Application.OpenForms.OfType<bc.BirdsEyeImageryDownloadDialog_t>().Single();
            Assert.Contains(MainWindowFixture.All(dialog), c => c is bc.NoValidBirdsEyeDevicePage_t && c.Visible);
            dialog.Close();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
        }

        /// <summary>
        /// A device that takes BirdsEye (JNX) imagery, as a plugged-in GPS would be.
        /// </summary>
        sealed class JnxDevice_t : bc.DataDevice_t
        {
            public JnxDevice_t(string aName)
            {
                // DisplayId joins the id and the name, so a device named "A" has DeviceId "jnx:A"
                // and DisplayId "jnx:AA".
                DeviceId = "jnx:" + aName;
                DeviceName = aName;
                Label = aName;
                DisplayId = DeviceId + aName;
            }
            /// <summary>
            /// Returning true here is what makes the dialog treat this as a device that takes JNX
            /// imagery. The remaining overrides give null, false or do nothing, so no transfer,
            /// data store or folder database is reached through it.
            /// </summary>
            public override bool SupportsReceivingJnxOverlays { get { return true; } }
            public override gdx.DeviceType_t DeviceType() { return gdx.DeviceType_t.RemoveableStorage; }
            protected override unsafe bc.GpsDataTransfer_t* TransferAlgorithm() { return null; }
            public override unsafe NativeStd.NativeObject* Capabilities { get { return null; } set { } }
            public override unsafe win.UniqueDeviceId_t* UniqueDeviceId { get { return null; } }
            public override bool HasPendingTransfersToDevice { get { return false; } }
            public override unsafe bc.DataStore_t* DataStore { get { return null; } }
            public override bool HasFolderDatabase { get { return false; } }
            public override unsafe gfi.Database_t* FolderDatabase { get { return null; } }
        }

        [Fact]
        public void ADeviceThatArrivesWhileTheNoDevicePageIsShownLeavesThatPage()
        {
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eBirdsEyeImageryCreate);
            Application.DoEvents();
            var dialog = Application.OpenForms.OfType<bc.BirdsEyeImageryDownloadDialog_t>().Single();
            var device = new JnxDevice_t("Oregon 650");
            try
            {
                Module1.GetDeviceManager().AddTimerDevice(device);
                Application.DoEvents();
                // After the arrival is processed, the no-device page must be hidden. Either the
                // valid-device page or the selection error page counts as having left it.
                Assert.DoesNotContain(MainWindowFixture.All(dialog), c => c is bc.NoValidBirdsEyeDevicePage_t && c.Visible);
                Assert.Contains(MainWindowFixture.All(dialog), c => (c is bc.ValidBirdsEyeDevicePage_t || c is bc.BirdsEyeImagerySelectionErrorPage_t) && c.Visible);
            }
            finally
            {
                // The finally block removes the device even when an assertion fails, so later
                // tests do not see it in the device manager.
                Module1.GetDeviceManager().RemoveDevice(device);
                dialog.Close();
                Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);
            }
        }

        /// <summary>
        /// A Device Activations page that is cleared while it waits, hidden, to show an overlay
        /// shows nothing when its tab is then selected.
        /// </summary>
        [Fact]
        public unsafe void ASubscriptionPageClearedWhileHiddenShowsNothingOnSelection()
        {
            using (var form = new Form())
            using (var tabs = new TabControl())
            {
                var page = new bc.BirdsEyeSubscriptionPage_t(tabs);
                tabs.TabPages.Add(new TabPage("Properties"));
                tabs.TabPages.Add(page);
                form.Controls.Add(tabs);
                form.Show();
                // Display is called while the Properties tab is selected, so this page is hidden;
                // ClearControl runs before the page is ever shown.
                page.Display(bc.JnxOverlayTag_t.Overlay((gdb.JnxOverlayDataId_t*)Module1.NewZeroedBlock(64)));
                page.ClearControl();
                tabs.SelectedTab = page;
                // Selecting the tab must not bring back the overlay that was pending before the
                // clear.
                Assert.Empty(page.Controls);
            }
        }
    }
}
