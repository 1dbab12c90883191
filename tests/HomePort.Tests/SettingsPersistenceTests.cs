/*
 * Checks that a transfer format chosen in the options dialog is written to the settings file, and
 * that a backup restore brings it back after it was changed. Also checks that collapsing a display
 * group works after the options were read with no collapsed-group record. The first test answers
 * the options dialog from a timer tick, which runs while the dialog is up. Both tests put the
 * shared options back in finally blocks, since every test in the MainWindow collection shares one
 * window and one settings object.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Mode = bc.ApplicationOptions_t.RemovableMediaTransferMode_t;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class SettingsPersistenceTests
    {
        public SettingsPersistenceTests(MainWindowFixture aFixture) { }

        [Fact]
        public void TheDevicesFormatChosenInOptionsIsReadAtTheNextStartAndABackupRestoresIt()
        {
            // Polls every 200 ms until the options form is open. It stops itself before acting, so
            // it sets the choice and clicks OK only once.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var form = Application.OpenForms.OfType<bc.OptionsForm_t>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                // The GPX radio button is private and is reached by reflection. Checking it and
                // clicking the dialog's OK button applies the choice as a user would.
                var panel = MainWindowFixture.All(form).OfType<bc.DeviceOptionPanel_t>().Single();
                ((RadioButton)typeof(bc.DeviceOptionPanel_t).GetField("mGpxFormat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).Checked = true;
                MainWindowFixture.All(form).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            };
            timer.Start();
            // Opens the options dialog; the timer above answers it.
            Module1.GetUserSettings().ShowActivityProfilesPanel();
            Application.DoEvents();
            // A new options object reads the settings file, as the next start does.
            Assert.Equal(Mode.eGpx, new bc.ApplicationOptions_t().RemovableMediaTransferMode);

            bc.ApplicationOptions_t options = Module1.GetUserSettings().ApplicationOptions;
            string backup = Path.Combine(Path.GetTempPath(), "hp-settings-" + Guid.NewGuid().ToString("N"));
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            try
            {
                // The backup is taken while the mode is GPX. The mode is then set to ADM and
                // saved, so only the restore can bring GPX back.
                new bc.BackupRestore_t().Backup(worker, new DoWorkEventArgs(backup));
                options.RemovableMediaTransferMode = Mode.eAdm;
                options.Save();
                new bc.BackupRestore_t().Restore(worker, new DoWorkEventArgs(backup));
                Assert.Equal(Mode.eGpx, options.RemovableMediaTransferMode);
            }
            finally
            {
                // Sets the mode to ADM, saves it and deletes the backup file, whether or not an
                // assertion failed.
                options.RemovableMediaTransferMode = Mode.eAdm;
                options.Save();
                File.Delete(backup);
            }
        }

        /// <summary>
        /// Options read back from a settings file that holds no collapsed groups (as a restored
        /// backup's can) have none; collapsing the Devices group then records it.
        /// </summary>
        [Fact]
        public void CollapsingTheDevicesGroupAfterOptionsWithNoCollapsedGroupsWereReadRecordsIt()
        {
            bc.ApplicationOptions_t options = Module1.GetUserSettings().ApplicationOptions;
            bc.DisplayGroup_t group = Module1.GetDeviceManager().Group;
            // Null stands for options read from a file with no collapsed groups. The setter below
            // has to record the collapse starting from that state.
            options.IsDisplayGroupCollapsed = null;
            try
            {
                Module1.GetUserSettings().IsDisplayGroupCollapsed(group, true);
                Assert.True(Module1.GetUserSettings().IsDisplayGroupCollapsed(group));
            }
            finally
            {
                // Expands the group again so later tests in the collection see it open.
                Module1.GetUserSettings().IsDisplayGroupCollapsed(group, false);
            }
        }
    }
}
