/*
 * Tests of the time zone options. A WinForms timer on the UI thread waits for the options form
 * that the toolbar's offset button opens, reads its private state through reflection and closes
 * it, and the test checks what it read. Another test sets custom zones and compares the toolbar
 * text, then restores the settings and the registry values it found.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// Shares the main window fixture with the other tests in the collection, one test at a time.
    /// </summary>
    [Collection("MainWindow")]
    public class OptionsTests
    {
        readonly bc.MainForm_t window;

        public OptionsTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        [Fact]
        public void TheTimeZoneButtonOpensTheOptionsOnTheTimePanelWithEveryPanel()
        {
            string selected = null;
            int panels = 0;
            // Polls every 200 ms on the UI thread, as the form only appears once the button's
            // click is running.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var form = Application.OpenForms.OfType<bc.OptionsForm_t>().FirstOrDefault();
                if (form == null) return;
                // Stopped first so a later tick cannot read a closed form.
                timer.Stop();
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                selected = (string)typeof(bc.OptionsForm_t).GetField("mSelectedKey", flags).GetValue(form);
                panels = ((System.Collections.IDictionary)typeof(bc.OptionsForm_t).GetField("mOptionPanels", flags).GetValue(form)).Count;
                form.Close();
            };
            timer.Start();
            var bar = MainWindowFixture.All(window).OfType<bc.DateTimeSelectionBar_t>().Single();
            bar.Items.OfType<ToolStripButton>().Single(b => b.Name == "mUtcOffsetButton").PerformClick();
            Assert.Equal("Time", selected);
            // Six panels in the options form's panel dictionary.
            Assert.Equal(6, panels);
        }

        // Options > Time > Use custom time zone: the toolbar shows the zone's offset now, summer time included.
        [Fact]
        public void TheToolbarShowsTheCustomZonesOffsetNow()
        {
            var settings = Module1.GetUserSettings();
            bool useLocal = settings.UseLocalTimeZone();
            TimeZoneInfo custom = settings.CustomTimeZone();
            string[] stored;
            // Value names stored before the test, so the clean-up deletes only those the test
            // itself adds.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\HomePort")) stored = key.GetValueNames();
            var bar = MainWindowFixture.All(window).OfType<bc.DateTimeSelectionBar_t>().Single();
            var button = bar.Items.OfType<ToolStripButton>().Single(b => b.Name == "mUtcOffsetButton");
            try
            {
                // On any day one of the two keeps summer time.
                foreach (string id in new[] { "America/Los_Angeles", "Australia/Sydney" })
                {
                    TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById(id);
                    // False is passed for use-local, so the toolbar follows the custom zone.
                    settings.UpdateTimeZone(false, zone);
                    Assert.Equal(Module1.FormatUtcOffset(zone.GetUtcOffset(DateTime.UtcNow)), button.Text);
                }
            }
            finally
            {
                // Puts back the saved settings even when an assert fails.
                settings.UpdateTimeZone(useLocal, custom);
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\HomePort"))
                    foreach (string name in new[] { "UseLocalTimeZone", "TimeZone" }.Except(stored)) key.DeleteValue(name, false);
            }
        }
    }
}
