/*
 * Checks that the track properties page, once moved on to a second track, writes a rename to that
 * track only. Both tracks come from the statistics tests' helper, which stores and selects each
 * one, so the page opened on the first track moves to the second. Names are read before clean-up
 * and asserted after it.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class TrackRenameTests
    {
        public TrackRenameTests(MainWindowFixture aFixture) { }

        /// <summary>
        /// The track page shows one track, then another; the new name typed for the second and
        /// validated reaches only it, the first keeps its name.
        /// </summary>
        [Fact]
        public void RenamingTheSecondTrackShownOnItsPageLeavesTheFirstAsItWas()
        {
            var first = TrackStatisticsTests.HillTrack();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            // Storing the second track selects it, and DoEvents lets the open page switch to it.
            var second = TrackStatisticsTests.HillTrack();
            Application.DoEvents();
            var tab = Application.OpenForms.Cast<Form>().SelectMany(MainWindowFixture.All).OfType<bc.TrackPropertiesTab_t>().Single(p => p.Visible);
            var name = (TextBox)tab.GetType().GetField("mName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            string shown = name.Text;
            name.Text = "Renamed";
            // Validation is what commits the typed name to the track.
            tab.FindForm().ValidateChildren();
            Application.DoEvents();
            // Both names are read before the tracks are erased below.
            string nameOfFirst = first.Name, nameOfSecond = second.Name;
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();
            Module1.GetSelection().Clear();
            Module1.EraseStoredTrack(first.Id);
            Module1.EraseStoredTrack(second.Id);
            Assert.Equal("Hill", shown);
            Assert.Equal("Renamed", nameOfSecond);
            Assert.Equal("Hill", nameOfFirst);
        }
    }
}
