/*
 * Checks that the measurement system and grid chosen on the units option panel decide how the
 * shared data-binding converter writes elevations, distances and positions. Choose sets and
 * applies the options, and Format runs one of the converter's format handlers. The test first
 * saves the values under the Units and Position registry keys. Its finally then restores both the
 * options and those values, whether or not an assertion failed.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class MeasurementTests
    {
        /// <summary>
        /// The fixture ties the class to the MainWindow collection's shared window, but nothing
        /// from it is kept here.
        /// </summary>
        public MeasurementTests(MainWindowFixture aFixture) { }

        static void Choose(mat.MeasurementSystemType_t aSystem, string aGrid)
        {
            using (var panel = new bc.UnitsOptionPanel_t())
            {
                panel.MeasurementOptions.MeasurementSystem = aSystem;
                MainWindowFixture.All(panel).OfType<ComboBox>().Single(c => c.Name == "mGridCombo").SelectedItem = aGrid;
                MainWindowFixture.All(panel).OfType<ComboBox>().Single(c => c.Name == "mDatumCombo").SelectedItem = "WGS 84";
                // UpdateAppOptions, given a CancelEventArgs that is not cancelled, applies the
                // panel's choices. The panel is then disposed.
                panel.UpdateAppOptions(null, new CancelEventArgs());
            }
        }

        static string Format(ConvertEventHandler aHandler, object aValue)
        {
            // The handler replaces e.Value with the text for the requested string type, and the
            // cast assumes it did.
            var e = new ConvertEventArgs(aValue, typeof(string));
            aHandler(null, e);
            return (string)e.Value;
        }

        [Fact]
        public void TheUnitsAndGridChosenInTheOptionsAreTheOnesTheTextsAreWrittenIn()
        {
            // This holds every value under the Units and Position keys, or null for a key that
            // does not exist, so the finally can put back whatever the option changes leave there.
            var kept = new[] { "Units", "Position" }.ToDictionary(k => k, k =>
            {
                using (var key = Registry.CurrentUser.OpenSubKey("Software\\HomePort\\" + k))
                    return key?.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            });
            var converter = Native.Singleton_t<bc.DataBindingConverter_t>.Instance;
            // Parsing leaves a position tag in typed.Value, which the format checks then reuse.
            // Its 36.000 minutes appear as 36' 00.0" under the seconds grid.
            var typed = new ConvertEventArgs("N47 36.000 W122 20.000", typeof(bc.PositionTag_t));
            converter.HandlePositionParse(null, typed);
            try
            {
                Choose(mat.MeasurementSystemType_t.eMetric, "hddd°mm'ss.s\"");
                Assert.Equal("100 m", Format(converter.HandleElevationFormat, 100.0));
                Assert.Equal("N47° 36' 00.0\" W122° 20' 00.0\"", Format(converter.HandlePositionFormat, typed.Value));
                Choose(mat.MeasurementSystemType_t.eNautical, "UTM");
                // The nautical system writes 100 m as 328 ft (100 / 0.3048 = 328.08) and 1000 m as
                // 0.54 nm (1000 / 1852 = 0.54).
                Assert.Equal("328 ft", Format(converter.HandleElevationFormat, 100.0));
                Assert.Equal("0.54 nm", Format(converter.HandleDistanceFormat, 1000.0));
                Assert.Equal("10T 550113 5272059", Format(converter.HandlePositionFormat, typed.Value));
            }
            finally
            {
                Choose(mat.MeasurementSystemType_t.eStatute, "hddd°mm.mmm'");
                foreach (var k in kept)
                {
                    // Passing false means a missing key does not throw, and a key that did not
                    // exist before the test is left deleted.
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\HomePort\\" + k.Key, false);
                    if (k.Value != null)
                        using (var key = Registry.CurrentUser.CreateSubKey("Software\\HomePort\\" + k.Key))
                            foreach (var v in k.Value) key.SetValue(v.Key, v.Value);
                }
            }
        }
    }
}
