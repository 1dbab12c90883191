/*
 * Checks two things on the shared main window. A waypoint made through the Recenter dialog adds a
 * row to the All Data list. The fields typed into its properties dialog survive the library GPX
 * file being written on idle and read back into a separate list, where they are compared in the
 * program's own units.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class LibraryDataTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public LibraryDataTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        [Fact]
        public void AWaypointMadeInRecenterIsARowOfTheAllDataList()
        {
            // This test relies on All Data still being the current group, as Dispose in the
            // command tests leaves it.
            Assert.Same(Module1.GetFolderDatabase().AllData, Module1.GetSelection().SelectedDisplayGroup());
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            int rows = list.VirtualListSize;
            fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            Assert.Equal(rows + 1, list.VirtualListSize);
        }

        [Fact]
        public void TheFieldsSetInAWaypointsPropertiesAreReadBackFromTheLibraryFile()
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            // The new waypoint is taken to be the last row; selecting it gives the properties page
            // its item.
            list.Items[list.VirtualListSize - 1].Selected = true;
            var camp = (bc.WaypointTag_t)list.Items[list.VirtualListSize - 1].Tag;
            Application.DoEvents();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            // The dialog is found as the one open form containing a waypoint properties tab.
            var dialog = Application.OpenForms.OfType<Form>().Single(f => MainWindowFixture.All(f).Any(c => c is bc.WaypointPropertiesTab_t));
            MainWindowFixture.All(dialog).OfType<TextBox>().Single(c => c.Name == "mElevation").Text = "1200 ft";
            MainWindowFixture.All(dialog).OfType<TextBox>().Single(c => c.Name == "mDepth").Text = "12 ft";
            foreach (var field in new[] { "mProximity=300 ft", "mTemperature=50.0 °F", "mStreet=1 Lake Rd", "mCity=Seattle", "mState=WA", "mZip=98101", "mCountry=USA", "mPhone=555-0100" })
                MainWindowFixture.All(dialog).OfType<TextBox>().Single(c => c.Name == field.Split('=')[0]).Text = field.Split('=')[1];
            var notes = MainWindowFixture.All(dialog).OfType<bc.NotesPropertyPage_t>().Single();
            ((TabControl)notes.Parent).SelectedTab = notes;
            MainWindowFixture.All(notes).OfType<TextBox>().Single(c => c.Name == "mTextBox").Text = "Tent site by the lake";
            dialog.ValidateChildren();
            Application.DoEvents();
            dialog.Close();
            list.Items[list.VirtualListSize - 1].Selected = false;
            // Once the row is deselected, Idle has the library written so it can be read back.
            Application.RaiseIdle(System.EventArgs.Empty);

            // The library file read into a list of its own, as the next start reads it.
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            try
            {
                var read = folder.CreateList(true, "Read");
                Module1.StoreGpxFile(Module1.ReadGpxFile(Module1.LibraryGpxPath), read.ListId);
                // Last is used because earlier tests make waypoints at the same position, so the
                // name can repeat.
                var back = Module1.GroupItems(read).OfType<bc.WaypointTag_t>().Last(w => w.Name == camp.Name);
                // Lengths come back in metres: 1200 ft × 0.3048 = 365.76, compared to 6 decimal
                // places.
                Assert.Equal(1200 * 0.3048, back.Altitude, 6);
                Assert.Equal(12 * 0.3048, back.Depth, 6);
                Assert.Equal("Tent site by the lake", back.Description);
                Assert.Equal(300 * 0.3048, back.Proximity, 6);
                // The temperature comes back in Celsius: (50 − 32) × 5 / 9 = 10.
                Assert.Equal(10, back.Temperature, 6);
                Assert.Equal(new[] { "1 Lake Rd", "Seattle", "WA", "98101", "USA", "555-0100" }, new[] { back.Street, back.City, back.State, back.Zip, back.Country, back.Phone });
            }
            finally
            {
                // The folder holding the Read list is deleted even when an assert fails.
                folder.Delete();
                Application.DoEvents();
            }
        }
    }
}
