/*
 * Tests of the Celestial dialog and the tide prediction time panel, all driven through the one
 * prediction time instance from GetTidePredictionTimeInstance. Each test sets a zone and a local
 * date or time on that instance. It then builds the dialog or panel and reads its labels by
 * control name. In the end it puts the computer's zone back and restarts the timer, so later tests
 * see live local time again. The Celestial figures are taken at the map centre, so CelestialAt
 * first moves the map through View > Recenter. The last test also swaps the stored zone setting
 * and the runtime's time zone cache, and restores both in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class CelestialTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public CelestialTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        // View > Recenter on the position, then the Celestial dialog for 21 June 2027 in the Pacific zone.
        System.Collections.Generic.Dictionary<string, string> CelestialAt(string aPosition)
        {
            fixture.Recenter(aPosition, "mRecenterButton");
            var time = Module1.GetTidePredictionTimeInstance();
            time.Timezone = TimeZoneInfo.FindSystemTimeZoneById("America/Los_Angeles");
            time.SetLocalDate(new DateTime(2027, 6, 21));
            using (var dialog = new bc.CelestialDialog_t(window))
            {
                // The labels are read while the dialog is open. ToDictionary throws on a repeated
                // Name, so every label in the dialog must be named distinctly.
                var shown = MainWindowFixture.All(dialog).OfType<Label>().ToDictionary(c => c.Name, c => c.Text);
                // Restored inside the using block, before returning, so the dialog is still
                // disposed and callers get back a running, local clock.
                time.Timezone = TimeZoneInfo.Local;
                time.StartTimer();
                return shown;
            }
        }

        /// <summary>
        /// Takes the time of day of the shown text and compares it with the expected clock time.
        /// The difference must be 0 to 2 minutes. For example, a shown "5:12:30 AM" against "05:11"
        /// is 1.5 minutes and passes, while a shown 05:14 would fail. The check does not wrap at
        /// midnight: 23:59 against "00:00" gives 1439 minutes.
        /// </summary>
        static void AssertNear(string aExpected, string aShown) =>
            Assert.InRange((DateTime.Parse(aShown).TimeOfDay - TimeSpan.Parse(aExpected)).Duration().TotalMinutes, 0, 2);

        [Fact]
        public void CelestialGivesTheSunAndMoonTimesAndPhaseAtTheMapCentre()
        {
            var shown = CelestialAt("N47 36.000 W122 20.000");
            AssertNear("05:11", shown["mSunriseLabel"]);
            AssertNear("21:10", shown["mSunSetLabel"]);
            // Moonrise and moonset are only parsed, not compared. Parse throws unless the label
            // holds a time.
            DateTime.Parse(shown["mMoonriseLabel"]);
            DateTime.Parse(shown["mMoonsetLabel"]);
            Assert.Equal("Waning Gibbous", shown["mMoonPhaseLabel"]);
        }

        [Fact]
        public void TheTimeInASummerPacificDayShowsTheDaylightSavingOffset()
        {
            var time = Module1.GetTidePredictionTimeInstance();
            time.Timezone = TimeZoneInfo.FindSystemTimeZoneById("America/Los_Angeles");
            time.SetLocalDate(new DateTime(2027, 6, 21));
            try
            {
                using (var dialog = new bc.CelestialDialog_t(window))
                {
                    Label shown = MainWindowFixture.All(dialog).OfType<Label>().Single(c => c.Name == "mTidePredictionTimeLabel");
                    // Pacific daylight time is GMT-07:00, against GMT-08:00 in winter. The second
                    // check shows that changing the time of day within the same date keeps the
                    // summer offset.
                    Assert.EndsWith("( GMT-07:00 )", shown.Text);
                    time.SetLocalTime(new TimeSpan(13, 0, 0));
                    Assert.EndsWith("( GMT-07:00 )", shown.Text);
                }
            }
            finally
            {
                // Runs even if an assertion fails, because the prediction time instance is shared
                // with every other test in the collection.
                time.Timezone = TimeZoneInfo.Local;
                time.StartTimer();
            }
        }

        // The Tides dialog's time panel opened on a January afternoon in Sydney, in summer time there.
        [Fact]
        public void ThePredictionTimePanelShowsTheLocalTimeInTheZone()
        {
            var time = Module1.GetTidePredictionTimeInstance();
            time.Timezone = TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney");
            try
            {
                time.SetLocalDate(new DateTime(2027, 1, 15));
                time.SetLocalTime(new TimeSpan(13, 0, 0));
                using (var panel = new bc.TidePredictionTimePanel_t())
                {
                    var shown = MainWindowFixture.All(panel).OfType<Label>().ToDictionary(c => c.Name, c => c.Text);
                    var local = new DateTime(2027, 1, 15, 13, 0, 0);
                    // Sydney is at GMT+11:00 in its summer. The expected texts come from
                    // DateTime's own long formats, so the check holds under any culture the
                    // machine uses.
                    Assert.Equal(local.ToLongTimeString() + " ( GMT+11:00 )", shown["mTidePredictionTimeLabel"]);
                    Assert.Equal(local.ToLongDateString(), shown["mTidePredictionDateLabel"]);
                }
            }
            finally
            {
                time.Timezone = TimeZoneInfo.Local;
                time.StartTimer();
            }
        }

        // Today clicked in the prediction time dialog's calendar, with a custom zone: the calendar gives a Local date.
        [Fact]
        public void TodayPickedInACustomZoneSetsThePredictionDate()
        {
            var time = Module1.GetTidePredictionTimeInstance();
            time.Timezone = TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney");
            try
            {
                time.SetLocalDate(DateTime.Today);
                // Reading the date back through LocalTime must give today's date, even though
                // Sydney's calendar day can differ from the computer's.
                Assert.Equal(DateTime.Today, time.LocalTime.Date);
            }
            finally
            {
                time.Timezone = TimeZoneInfo.Local;
                time.StartTimer();
            }
        }

        [Fact]
        public void ThePolarDaySunHasNoRiseOrSet()
        {
            var shown = CelestialAt("N78 00.000 E015 00.000");
            // At 78 degrees north the sun does not set on this date, so both labels show "--" and
            // not a time.
            Assert.Equal("--", shown["mSunriseLabel"]);
            Assert.Equal("--", shown["mSunSetLabel"]);
        }

        // View > Tide and Current Prediction Time with a stored custom zone that this machine lacks.
        [Fact]
        public void ThePredictionTimeDialogKeepsTheComputerTimezoneWhenTheStoredZoneIsUnknown()
        {
            var settings = Module1.GetUserSettings();
            // The current zone settings and the registry value names already present are saved
            // first. Restoring then deletes only the values this test adds.
            bool useLocal = settings.UseLocalTimeZone();
            TimeZoneInfo custom = settings.CustomTimeZone();
            string[] stored;
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\HomePort")) stored = key.GetValueNames();
            // The custom zone id exists on no machine, so the prediction time dialog cannot find
            // it among the system zones.
            settings.UpdateTimeZone(true, TimeZoneInfo.CreateCustomTimeZone("Nowhere/Zone", TimeSpan.FromHours(3), "Nowhere", "Nowhere"));
            // Mono lists the zones found by id before the list is first read: start from the plain list.
            TimeZoneInfo.ClearCachedData();
            try
            {
                // The item is found by its text across every top-level menu. Single fails if the
                // text is missing or appears twice.
                window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                    .Single(i => i.Text == "Tide and Current Prediction Time").PerformClick();
                // The dialog is expected to fall back to the computer's zone and to store that
                // choice back in the settings.
                Assert.True(settings.UseLocalTimeZone());
                Assert.Same(TimeZoneInfo.Local, Module1.GetTidePredictionTimeInstance().Timezone);
            }
            finally
            {
                // Shuts down the tide dialog viewer that the menu command started, before the zone
                // data is put back.
                Module1.GetTideDialogViewerInstance().Shutdown();
                // Back to the list the run had, which holds the computer's zone.
                TimeZoneInfo.ClearCachedData();
                TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);
                settings.UpdateTimeZone(useLocal, custom);
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\HomePort"))
                    foreach (string name in new[] { "UseLocalTimeZone", "TimeZone" }.Except(stored)) key.DeleteValue(name, false);
                Module1.GetTidePredictionTimeInstance().Timezone = TimeZoneInfo.Local;
                Module1.GetTidePredictionTimeInstance().StartTimer();
            }
        }
    }
}
