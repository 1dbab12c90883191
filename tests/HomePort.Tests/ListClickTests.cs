/*
 * Drives clicks on the main window's two lists by posting raw mouse messages through internal
 * System.Windows.Forms types, then checks what is selected. A third test sends Ctrl+A to the data
 * list and reads the status label. Click returns the first exception the loop reports through
 * Application.ThreadException, so a failing handler shows up as a failed assert. The data-list
 * tests first add waypoints through Recenter until there are at least two rows.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class ListClickTests
    {
        readonly bc.MainForm_t window;
        readonly MainWindowFixture fixture;

        public ListClickTests(MainWindowFixture aFixture) { window = aFixture.Window; fixture = aFixture; }

        /// <summary>
        /// A press and its release, queued together as a quick click leaves them, on the rows part
        /// of the list (Mono's ListView takes its mouse input there), then handled by the loop.
        /// </summary>
        static Exception Click(ListView aList, Rectangle aRow)
        {
            // item_control is a private field of ListView, reached through reflection.
            var rows = (Control)typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aList);
            // The list reads the pointer's own position for its mouse events, so the pointer goes there.
            Cursor.Position = aList.PointToScreen(new Point(aRow.X + 20, aRow.Y + aRow.Height / 2));
            // The point is converted to the rows control's own coordinates, which is what the
            // posted messages carry.
            Point at = rows.PointToClient(Cursor.Position);
            var xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            var msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            // PostMessage is looked up by its exact parameter types, because Msg is an internal
            // type that only reflection can name.
            var post = xplat.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            Exception thrown = null;
            // The ?? keeps the first exception and ignores any later ones.
            ThreadExceptionHandler handler = (s, e) => thrown = thrown ?? e.Exception;
            // Each handler.Invoke makes a delegate with the same target and method, so the removal
            // in finally matches this one.
            Application.ThreadException += handler.Invoke;
            try
            {
                // Y goes in the high 16 bits and X in the low 16; for example, x = 20 and y = 30
                // give (30 << 16) | 20 = 1966100. The mask keeps X from spilling into Y.
                IntPtr where = (IntPtr)((at.Y << 16) | (at.X & 0xffff));
                // Both messages are queued before DoEvents, so one pass of the loop handles them
                // back to back.
                post.Invoke(null, new object[] { rows.Handle, Enum.ToObject(msg, 0x0201), (IntPtr)0x0001, where });
                post.Invoke(null, new object[] { rows.Handle, Enum.ToObject(msg, 0x0202), IntPtr.Zero, where });
                Application.DoEvents();
            }
            finally
            {
                Application.ThreadException -= handler.Invoke;
            }
            return thrown;
        }

        /// <summary>
        /// The delegate matches Application.ThreadException's signature.
        /// </summary>
        delegate void ThreadExceptionHandler(object aSender, System.Threading.ThreadExceptionEventArgs aArgs);

        [Fact]
        public void AClickOnTheSelectedLibraryRowKeepsItSelected()
        {
            var library = MainWindowFixture.All(window).OfType<bc.FolderList_t>().Single();
            var allData = library.Items.Cast<ListViewItem>().Single(i => i.Tag == Module1.GetFolderDatabase().AllData);
            Assert.Null(Click(library, allData.Bounds));
            // The second click lands on a row that is already selected.
            Assert.Null(Click(library, allData.Bounds));
            Assert.True(allData.Selected);
            Assert.Same(Module1.GetFolderDatabase().AllData, Module1.GetSelection().SelectedDisplayGroup());
        }

        [Fact]
        public void AClickOnOneOfSeveralSelectedDataRowsSelectsThatRowAlone()
        {
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // Each Recenter with the create button adds one row.
            while (list.VirtualListSize < 2)
            {
                fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            }
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(0);
            list.SelectedIndices.Add(1);
            Assert.Null(Click(list, list.GetItemRect(0)));
            // Only row 0 is left selected.
            Assert.Equal(new[] { 0 }, list.SelectedIndices.Cast<int>());
        }

        /// <summary>
        /// Ctrl+A in the data list puts every row's item, the last one included, into the
        /// selection, which the status line counts.
        /// </summary>
        [Fact]
        public void CtrlAInTheDataListSelectsEveryRowsItem()
        {
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            while (list.VirtualListSize < 2)
            {
                fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            }
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(0);
            // Control's protected OnKeyDown is called through reflection, which runs the data
            // list's own override.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
            // The status text is read before the selection is cleared.
            string status = ((ToolStripItem)typeof(bc.FolderDataList_t).GetField("mStatusLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Text;
            int rows = list.VirtualListSize;
            // The selection is cleared before the assert, so the rows are left unselected for
            // later tests even if the assert fails.
            list.SelectedIndices.Clear();
            Module1.GetSelection().Clear();
            // For example, five rows give "5 items selected".
            Assert.Equal(rows + " items selected", status);
        }
    }
}
