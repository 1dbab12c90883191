/*
 * Checks that a library folder's Collapsed setter raises CollapsedChanged only on a real change:
 * setting true, true again, then false raises it twice.
 */
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class LibraryFolderTests
    {
        public LibraryFolderTests(MainWindowFixture aFixture) { }

        [Fact]
        public void AFolderOfTheLibraryCollapsesAndTellsTheLibraryOnce()
        {
            var folder = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            int told = 0;
            folder.CollapsedChanged += delegate { told++; };
            folder.Collapsed = true;
            folder.Collapsed = true;
            Assert.True(folder.Collapsed);
            folder.Collapsed = false;
            Assert.False(folder.Collapsed);
            Assert.Equal(2, told);
        }
    }
}
