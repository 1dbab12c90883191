/*
 * Runs Help > Software Update against a listing written beside the test binaries that advertises
 * version 99.0.0.0. It checks that the update is offered and that the installer is copied under
 * local application data. A timer answers each update dialog once: it reads the dialog's kind from
 * a private field, accepts the "update available" dialog and cancels any other. A pumping loop
 * waits up to ten seconds for two dialogs, then the written files are removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class SoftwareUpdateTests
    {
        readonly bc.MainForm_t window;

        public SoftwareUpdateTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        /// <summary>The test's .config names SoftwareUpdateTests.listing.xml in the test's folder.</summary>
        [Fact]
        public void HelpSoftwareUpdateWithANewerListingOffersTheUpdateAndDownloadsIt()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The listing names this installer in the same folder. Its very high version is newer
            // than the build under test.
            File.WriteAllText(Path.Combine(folder, "UpdateSetup31.exe"), "installer");
            File.WriteAllText(Path.Combine(folder, "SoftwareUpdateTests.listing.xml"), "<SoftwareUpdate version=\"99.0.0.0\" file=\"UpdateSetup31.exe\" />");
            // Deletes the expected download first, so a copy from an earlier run cannot satisfy
            // the final check.
            string downloaded = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HomePort", "Updates", "UpdateSetup31.exe");
            File.Delete(downloaded);

            var shown = new List<string>();
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The update dialogs only: a minimize animation's overlay is a plain form of its own.
                var dialog = Application.OpenForms.OfType<bc.SoftwareUpdateDialog_t>().LastOrDefault();
                // HashSet.Add returns false for a dialog already answered, so each dialog is
                // handled on only one tick.
                if (dialog == null || !seen.Add(dialog)) return;
                var type = typeof(bc.SoftwareUpdateDialog_t).GetField("mSoftwareUpdateDialogType", BindingFlags.Instance | BindingFlags.NonPublic);
                shown.Add(type.GetValue(dialog).ToString());
                // OK on the availability dialog lets the flow go on to the download; every other
                // kind is closed with Cancel.
                dialog.DialogResult = shown.Last() == "eSoftwareUpdateAvailable" ? DialogResult.OK : DialogResult.Cancel;
            };
            try
            {
                timer.Start();
                // Finds the Help menu as the top-level item whose drop-down holds About, rather
                // than by its position.
                var help = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.DropDownItems.OfType<ToolStripItem>().Any(d => d.Text == "About"));
                help.DropDownItems.OfType<ToolStripItem>().Single(d => d.Text == "Software Update").PerformClick();
                // Pumps messages so the timer and the update flow run. It stops after two dialogs
                // or ten seconds; a timeout shows up as a shorter list in the assertion.
                for (DateTime end = DateTime.Now.AddSeconds(10); shown.Count < 2 && DateTime.Now < end; )
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                timer.Stop();
                File.Delete(Path.Combine(folder, "SoftwareUpdateTests.listing.xml"));
                File.Delete(Path.Combine(folder, "UpdateSetup31.exe"));
            }
            Assert.Equal(new[] { "eSoftwareUpdateAvailable", "eSoftwareDownloadAvailable" }, shown);
            Assert.Equal("installer", File.ReadAllText(downloaded));
            File.Delete(downloaded);
        }
    }
}
