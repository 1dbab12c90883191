using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HomePort.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ListsAndFoldersCreatedInTheLibraryKeepTheirNames()
        {
            bc.FolderDatabase_t database = bc.FolderDatabase_t.Instance;
            // As at the program's start, the start-up checks open the folder database (the first
            // run of them in this process does; a later one finds it open).
            new bc.InitializerBase_t().Run(new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true });
            var allData = (bc.ListTag_t)database.AllData;
            Assert.Same(allData, database.AllData);

            bc.ListFolderTag_t folder = allData.CreateListFolder(true);
            bc.ListTag_t first = folder.CreateList(true, "Hikes");
            bc.ListTag_t second = folder.CreateList(true, "Hikes");
            Assert.Equal("Hikes", first.Name);
            Assert.NotEqual(first.Name, second.Name);

            first.Rename("Summer hikes");
            Assert.Equal("Summer hikes", first.Name);
        }
    }
}
