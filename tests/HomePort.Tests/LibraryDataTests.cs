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
            Assert.Same(Module1.GetFolderDatabase().AllData, Module1.GetSelection().SelectedDisplayGroup());
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            int rows = list.VirtualListSize;
            fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            Assert.Equal(rows + 1, list.VirtualListSize);
        }
    }
}
