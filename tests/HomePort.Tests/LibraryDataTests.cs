using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class LibraryDataTests
    {
        readonly bc.MainForm_t window;

        public LibraryDataTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        [Fact]
        public void AWaypointMadeInRecenterIsARowOfTheAllDataList()
        {
            Assert.Same(Module1.GetFolderDatabase().AllData, Module1.GetSelection().SelectedDisplayGroup());
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            int rows = list.VirtualListSize;
            window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => i.Text == "Recenter").PerformClick();
            var recenter = Application.OpenForms.OfType<bc.RecenterForm_t>().Single();
            MainWindowFixture.All(recenter).OfType<TextBox>().Single(c => c.Name == "mPositionText").Text = "N47 36.000 W122 40.000";
            MainWindowFixture.All(recenter).OfType<Button>().Single(c => c.Name == "mCreateWaypointButton").PerformClick();
            Application.DoEvents();
            recenter.Close();
            Assert.Equal(rows + 1, list.VirtualListSize);
        }
    }
}
