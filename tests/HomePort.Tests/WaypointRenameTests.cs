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

        /// <summary>
        /// Makes two waypoints and shows the first's page; gives the data list and the rows.
        /// </summary>
        bc.FolderDataList_t ShowTheFirstOfTwoNewWaypoints(string aFirst, string aSecond, out int aA, out int aB)
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            list.SelectedIndices.Clear();
            MakeWaypoint(aFirst);
            MakeWaypoint(aSecond);
            aA = list.VirtualListSize - 2;
            aB = list.VirtualListSize - 1;
            list.Items[aA].Selected = true;
            Application.DoEvents();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            return list;
        }

        static Form PageShowingAWaypoint() =>
            Application.OpenForms.OfType<Form>().Single(f => MainWindowFixture.All(f).Any(c => c is bc.WaypointPropertiesTab_t));

        static TextBox NameBox(Form aDialog) => MainWindowFixture.All(aDialog).OfType<TextBox>().Single(c => c.Name == "mNameText");

        [Fact]
        public void RenamingTheSecondWaypointShownInThePropertiesLeavesTheFirstAsItWas()
        {
            var list = ShowTheFirstOfTwoNewWaypoints("N47 36.000 W122 40.000", "N47 37.000 W122 41.000", out int a, out int b);
            var tagA = (bc.WaypointTag_t)list.Items[a].Tag;
            var tagB = (bc.WaypointTag_t)list.Items[b].Tag;
            string nameOfA = tagA.Name;
            list.Items[a].Selected = false;
            list.Items[b].Selected = true;
            Application.DoEvents();

            var dialog = PageShowingAWaypoint();
            var name = NameBox(dialog);
            name.Text = "Renamed B";
            dialog.ValidateChildren();
            Application.DoEvents();
            dialog.Close();

            Assert.Equal("Renamed B", tagB.Name);
            Assert.Equal(nameOfA, tagA.Name);
        }

        /// <summary>
        /// A name typed on the page and never validated reaches its waypoint when the page shows
        /// another; an emptied name is refused there, and the waypoint keeps its name.
        /// </summary>
        [Fact]
        public void ANameTypedOnThePageReachesItsWaypointWhenThePageShowsAnother()
        {
            var list = ShowTheFirstOfTwoNewWaypoints("N47 38.000 W122 42.000", "N47 39.000 W122 43.000", out int a, out int b);
            var tagA = (bc.WaypointTag_t)list.Items[a].Tag;
            var tagB = (bc.WaypointTag_t)list.Items[b].Tag;
            string nameOfB = tagB.Name;
            var dialog = PageShowingAWaypoint();
            var name = NameBox(dialog);

            name.Text = "Typed A";
            name.Modified = true;
            list.Items[a].Selected = false;
            list.Items[b].Selected = true;
            Application.DoEvents();
            string shown = name.Text;
            name.Text = "";
            name.Modified = true;
            list.Items[b].Selected = false;
            list.Items[a].Selected = true;
            Application.DoEvents();
            list.Items[a].Selected = false;
            dialog.Close();

            Assert.Equal("Typed A", tagA.Name);
            Assert.Equal(nameOfB, shown);
            Assert.Equal(nameOfB, tagB.Name);
        }

        /// <summary>
        /// A name typed on the page that sorts its waypoint past another, written as a click on
        /// the other's row takes the page away: the clicked waypoint's new row is the one selected.
        /// The waypoint gets its name back after, so that it is again before the new ones.
        /// </summary>
        [Fact]
        public void ARowClickedAsATypedNameReSortsTheListIsTheSelectedRow()
        {
            var list = ShowTheFirstOfTwoNewWaypoints("N47 40.000 W122 44.000", "N47 41.000 W122 45.000", out int a, out int b);
            var tagA = (bc.WaypointTag_t)list.Items[a].Tag;
            object tagB = list.Items[b].Tag;
            string nameOfA = tagA.Name;
            var dialog = PageShowingAWaypoint();
            var name = NameBox(dialog);

            name.Text = "zzz Typed";
            name.Modified = true;
            // A click on b's row, as the list takes it: it reads the row's item, clears the
            // selected rows, then selects that item.
            var clicked = list.Items[b];
            list.SelectedIndices.Clear();
            clicked.Selected = true;
            Application.DoEvents();
            dialog.Close();
            object movedTo = list.Items[b].Tag;
            object[] selected = list.SelectedIndices.Cast<int>().Select(i => list.Items[i].Tag).ToArray();
            tagA.Name = nameOfA;
            list.SelectedIndices.Clear();

            Assert.Same(tagA, movedTo);
            Assert.Equal(new[] { tagB }, selected);
        }
    }
}
