/*
 * Drives the sonar playback settings on the shared main window: it picks manual gain, moves the
 * gain slider to the middle of its range, and checks that the slider is enabled and that the
 * active sonar settings report that gain; afterwards it puts auto gain and the lowest gain back.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class SonarTests
    {
        readonly bc.MainForm_t window;

        public SonarTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        /// <summary>
        /// The manual gain slider of the playback's settings stores the gain it is moved to.
        /// </summary>
        [Fact]
        public unsafe void TheManualGainSliderStoresTheGainItIsMovedTo()
        {
            // The panel and its settings are read from non-public fields by reflection.
            var panel = RoutePropertiesTests.Field<bc.SonarPlaybackPanel_t>(window, "mSonarPlaybackPanel");
            var settings = RoutePropertiesTests.Field<bc.SonarSettings_t>(panel.SonarPlaybackControl, "mSonarSettings");
            var manual = MainWindowFixture.All(settings).OfType<RadioButton>().Single(c => c.Name == "mManualGainButton");
            var auto = MainWindowFixture.All(settings).OfType<RadioButton>().Single(c => c.Name == "mAutoGainButton");
            var gain = MainWindowFixture.All(settings).OfType<TrackBar>().Single(c => c.Name == "mGainTrackBar");
            try
            {
                manual.Checked = true;
                // Integer midpoint, so a range of 0 to 9 gives 4.
                gain.Value = (gain.Minimum + gain.Maximum) / 2;
                Assert.True(gain.Enabled);
                Assert.Equal(gain.Value, Module1.GetManualGain(Module1.GetActiveSonarSettings()));
            }
            finally
            {
                // Restored even on failure, since later tests in the collection share this window.
                auto.Checked = true;
                gain.Value = gain.Minimum;
            }
        }
    }
}
