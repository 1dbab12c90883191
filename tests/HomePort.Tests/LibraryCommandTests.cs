/*
 * Exercises the library's list commands on the shared main window: send to, copy, cut and paste,
 * move, a drop on the tree, copying row text, and the idle write with backup and restore. Each
 * test gets a new instance. Its constructor builds a folder holding Trip and Camp, with three
 * waypoints in Camp, plus a second empty folder. Dispose deletes every top-level folder whose name
 * was not there before. Most tests change the current group through the selection, pump the
 * message loop so the data list catches up, and then compare the names of its rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// Joining this collection hands the test the one MainWindowFixture window instead of a new
    /// one, and xUnit runs the collection's tests one at a time.
    /// </summary>
    [Collection("MainWindow")]
    public class LibraryCommandTests : IDisposable
    {
        readonly bc.MainForm_t window;
        readonly bc.ListFolderTag_t folder, other;
        readonly bc.ListTag_t trip, camp;
        /// <summary>
        /// Dispose deletes any top-level folder whose name is missing here, so folders that a
        /// restore brings back are removed too.
        /// </summary>
        readonly string[] foldersBefore;

        /// <summary>
        /// Lists Trip and Camp in a folder of the library, three waypoints in Camp, and another
        /// folder.
        /// </summary>
        public unsafe LibraryCommandTests(MainWindowFixture aFixture)
        {
            window = aFixture.Window;
            var allData = (bc.ListTag_t)Module1.GetFolderDatabase().AllData;
            foldersBefore = allData.Children.OfType<bc.ListFolderTag_t>().Select(f => f.Name).ToArray();
            folder = allData.CreateListFolder(true);
            other = allData.CreateListFolder(true);
            trip = folder.CreateList(true, "Trip");
            camp = folder.CreateList(true, "Camp");
            foreach (string lName in new[] { "Tent", "Fire", "Lake" })
            {
                // All three waypoints share one position; only their names differ, and the names
                // are what Rows compares.
                geo.Position_t lPosition = Module1.PositionFromDegrees(47.5, -122.25);
                // The position is passed by address, which is why the constructor is unsafe.
                Module1.StoreWaypointInList(camp.ListId, lName, &lPosition, null);
            }
        }

        /// <summary>
        /// The folders made here (or restored from the backup) go with their data; the library is
        /// back on 'all data'.
        /// </summary>
        public void Dispose()
        {
            // A spare folder takes the selection first, so no folder is selected while it is
            // deleted; the spare is deleted last, once All Data is selected again.
            var spare = ((bc.ListTag_t)Module1.GetFolderDatabase().AllData).CreateListFolder(true);
            Select(spare);
            // ToList takes a snapshot of the children before any of them are deleted.
            foreach (var lFolder in Module1.GetFolderDatabase().AllData.Children.OfType<bc.ListFolderTag_t>().Where(f => f != spare && !foldersBefore.Contains(f.Name)).ToList())
            {
                lFolder.Delete();
            }
            Select(Module1.GetFolderDatabase().AllData);
            spare.Delete();
            Application.DoEvents();
        }

        /// <summary>
        /// Single fails the test unless the window holds exactly one data list.
        /// </summary>
        bc.FolderDataList_t DataList => MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();

        static bc.UserDataEditor_t Editor => Module1.GetUserDataEditor();

        static void Select(bc.DisplayGroup_t aGroup)
        {
            Module1.GetSelection().SelectDisplayGroup(aGroup.Id);
            // Pumping the loop lets the data list refill for the new group before anyone reads it.
            Application.DoEvents();
        }

        /// <summary>The names of the rows the data list shows for the group, in order.</summary>
        string[] Rows(bc.DisplayGroup_t aGroup)
        {
            Select(aGroup);
            // The names are sorted alphabetically, not kept in display order, so the comparisons
            // do not depend on how the list sorts its rows.
            return Enumerable.Range(0, DataList.VirtualListSize).Select(i => ((bc.NamedIntf_t)DataList.Items[i].Tag).Name).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// The constructor's names Tent, Fire and Lake, in the sorted order that Rows returns.
        /// </summary>
        static readonly string[] CampRows = { "Fire", "Lake", "Tent" };

        [Fact]
        public void SendToPutsTheListsItemsIntoTheTarget()
        {
            Editor.SendGroup(camp, trip);
            Assert.Equal(CampRows, Rows(trip));
        }

        [Fact]
        public void RightOnTheFolderOfTheListBeingSentKeepsTheSendToDialogOpen()
        {
            // The folder's first child becomes the current group, the one the dialog sends.
            Select(folder.Children[0]);
            using (var dialog = new bc.DisplayGroupSelectionDialog_t(bc.DisplayGroupSelectionDialog_t.Mode_t.eSendGroupToGroup))
            {
                // Show, not ShowDialog, so the test keeps control; DoEvents lets the dialog build
                // its list.
                dialog.Show();
                Application.DoEvents();
                var list = MainWindowFixture.All(dialog).OfType<bc.DisplayGroupSelectionList_t>().Single();
                list.SelectDisplayGroup(folder);
                // the folder is expanded and its first list, the one being sent, is left out
                typeof(bc.DisplayGroupSelectionList_t).GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new KeyEventArgs(Keys.Right) });
                // The folder is still the selected row after Right, so the key neither moved nor
                // closed the dialog.
                Assert.Same(folder, list.SelectedItem().Tag);
                dialog.Close();
            }
        }

        [Fact]
        public void CopyThenPasteOnAFolderMakesAListWithTheItems()
        {
            Select(camp);
            Editor.CopyFolder();
            Select(other);
            Assert.True(Editor.PasteEnabled());
            Editor.Paste();
            // Single also checks that the paste made exactly one list in the empty folder.
            Assert.Equal(CampRows, Rows(other.Children.Single()));
        }

        [Fact]
        public void CutThenPasteOnAFolderMovesTheList()
        {
            Select(camp);
            Editor.CutFolder();
            Select(other);
            Editor.Paste();
            // Cut and paste moves the same Camp object; its rows stay the same.
            Assert.Same(other, camp.Parent);
            Assert.Equal(CampRows, Rows(camp));
        }

        [Fact]
        public void MoveToShowsTheListUnderItsNewFolderInTheTree()
        {
            Editor.MoveGroup(camp, other);
            Application.DoEvents();
            var tree = MainWindowFixture.All(window).OfType<bc.FolderList_t>().Single();
            var rows = tree.Items.Cast<ListViewItem>().Select(i => i.Tag).ToList();
            Assert.Same(other, camp.Parent);
            // Camp is the row right after its new folder, shown as the folder's first child.
            Assert.Equal(rows.IndexOf(other) + 1, rows.IndexOf(camp));
        }

        [Fact]
        public void ARowDroppedOnAListOfTheTreeIsPutThere()
        {
            Select(camp);
            var dragged = new bc.DisplayGroupDataDragDrop_t(camp, new System.Collections.Generic.List<bc.NamedIntf_t> { (bc.NamedIntf_t)DataList.Items[0].Tag });
            var tree = MainWindowFixture.All(window).OfType<bc.FolderList_t>().Single();
            var row = tree.Items.Cast<ListViewItem>().Single(i => i.Tag == trip);
            // The drop point sits 5 px into Trip's row, at mid-height, in screen coordinates,
            // because DragEventArgs carries screen coordinates.
            Point at = tree.PointToScreen(new Point(row.Bounds.X + 5, row.Bounds.Y + row.Bounds.Height / 2));
            var drop = new DragEventArgs(new DataObject(dragged), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy);
            typeof(bc.FolderList_t).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, new object[] { drop });
            // Trip ends up holding only the one dragged row.
            Assert.Equal(new[] { dragged.UserDataList[0].Name }, Rows(trip));
        }

        [Fact]
        public void CopyingRowsCopiesTheirNames()
        {
            Select(camp);
            DataList.SelectedIndices.Add(0);
            DataList.SelectedIndices.Add(1);
            // The selected names are joined with CRLF in index order.
            Assert.Equal(((bc.NamedIntf_t)DataList.Items[0].Tag).Name + "\r\n" + ((bc.NamedIntf_t)DataList.Items[1].Tag).Name, DataList.SelectedText());
        }

        [Fact]
        public void TheLibraryIsWrittenOnceIdleAndABackupRestoresADeletedListWithItsWaypointsRouteAndTrack()
        {
            string gpx = Path.Combine(Path.GetTempPath(), "hp-walk-" + Guid.NewGuid().ToString("N") + ".gpx");
            File.WriteAllText(gpx, @"<?xml version=""1.0""?>
<gpx version=""1.1"" creator=""hand"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <rte><name>Walk</name><rtept lat=""47.5"" lon=""-122.25""><name>A</name></rtept><rtept lat=""47.6"" lon=""-122.4""><name>B</name></rtept></rte>
  <trk><name>Morning</name><trkseg><trkpt lat=""47.6"" lon=""-122.3""></trkpt><trkpt lat=""47.61"" lon=""-122.34""></trkpt></trkseg></trk>
</gpx>");
            // The import adds route Walk and track Morning to Camp; the route points A and B do
            // not become rows of their own.
            Assert.True(Module1.ImportUserDataFile(gpx, camp));
            Application.DoEvents();
            // Raising Idle has the library written to its XML file, which is then checked for
            // Camp.
            Application.RaiseIdle(EventArgs.Empty);
            Assert.Contains("Camp", File.ReadAllText(Module1.LibraryXmlPath));
            string backup = Path.Combine(Path.GetTempPath(), "hp-backup-" + Guid.NewGuid().ToString("N"));
            try
            {
                var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                // The worker is never run; it and the backup path go straight to Backup and
                // Restore.
                new bc.BackupRestore_t().Backup(worker, new DoWorkEventArgs(backup));
                Select(camp);
                camp.Delete();
                Application.RaiseIdle(EventArgs.Empty);
                Assert.DoesNotContain("Camp", File.ReadAllText(Module1.LibraryXmlPath));
                new bc.BackupRestore_t().Restore(worker, new DoWorkEventArgs(backup));
                var folders = Module1.GetFolderDatabase().AllData.Children.OfType<bc.ListFolderTag_t>();
                // The restored Camp may sit in any top-level folder, so all of them are searched.
                var restored = folders.SelectMany(f => f.Children).OfType<bc.ListTag_t>().Single(l => l.Name == "Camp");
                // Sorted rows: the three waypoints plus the track and the route.
                Assert.Equal(new[] { "Fire", "Lake", "Morning", "Tent", "Walk" }, Rows(restored));
            }
            finally
            {
                // The temporary files are removed even when an assert fails; any restored folders
                // are left for Dispose.
                File.Delete(backup);
                File.Delete(gpx);
            }
        }
    }
}
