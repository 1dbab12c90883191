using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class WaypointRenameTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public WaypointRenameTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        void MakeWaypoint(string aPosition)
        {
            fixture.Recenter(aPosition, "mCreateWaypointButton");
        }

        [Fact]
        public void RenamingTheSecondWaypointShownInThePropertiesLeavesTheFirstAsItWas()
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            MakeWaypoint("N47 36.000 W122 40.000");
            MakeWaypoint("N47 37.000 W122 41.000");
            int a = list.VirtualListSize - 2, b = list.VirtualListSize - 1;
            var tagA = (bc.WaypointTag_t)list.Items[a].Tag;
            var tagB = (bc.WaypointTag_t)list.Items[b].Tag;
            string nameOfA = tagA.Name;

            list.Items[a].Selected = true;
            Application.DoEvents();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            list.Items[a].Selected = false;
            list.Items[b].Selected = true;
            Application.DoEvents();

            var dialog = Application.OpenForms.OfType<Form>().Single(f => MainWindowFixture.All(f).Any(c => c is bc.WaypointPropertiesTab_t));
            var name = MainWindowFixture.All(dialog).OfType<TextBox>().Single(c => c.Name == "mNameText");
            name.Text = "Renamed B";
            dialog.ValidateChildren();
            Application.DoEvents();
            dialog.Close();

            Assert.Equal("Renamed B", tagB.Name);
            Assert.Equal(nameOfA, tagA.Name);
        }
    }
}
