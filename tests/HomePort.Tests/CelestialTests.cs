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
                var shown = MainWindowFixture.All(dialog).OfType<Label>().ToDictionary(c => c.Name, c => c.Text);
                time.Timezone = TimeZoneInfo.Local;
                time.StartTimer();
                return shown;
            }
        }

        static void AssertNear(string aExpected, string aShown) =>
            Assert.InRange((DateTime.Parse(aShown).TimeOfDay - TimeSpan.Parse(aExpected)).Duration().TotalMinutes, 0, 2);

        [Fact]
        public void CelestialGivesTheSunAndMoonTimesAndPhaseAtTheMapCentre()
        {
            var shown = CelestialAt("N47 36.000 W122 20.000");
            AssertNear("05:11", shown["mSunriseLabel"]);
            AssertNear("21:10", shown["mSunSetLabel"]);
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
                    Assert.EndsWith("( GMT-07:00 )", shown.Text);
                    time.SetLocalTime(new TimeSpan(13, 0, 0));
                    Assert.EndsWith("( GMT-07:00 )", shown.Text);
                }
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
            Assert.Equal("--", shown["mSunriseLabel"]);
            Assert.Equal("--", shown["mSunSetLabel"]);
        }
    }
}
