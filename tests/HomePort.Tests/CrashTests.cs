/*
 * Runs three scenarios against the shared main window and checks their results: a three-point
 * ruler line, two names typed into the toolbar search box, and two Undo/Redo rounds after
 * Duplicate. The constructor records the waypoints of All Data. Waypoint finds a new one by
 * comparing with that record, and Dispose erases every waypoint not in it. Non-public handlers,
 * fields and WndProc are reached by reflection, so input is fed without real mouse or keyboard
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// Three uses that ended the program: the measure tool's further clicks, the data list's search
    /// box, and Redo after Undo of a Duplicate.
    /// </summary>
    [Collection("MainWindow")]
    public unsafe class CrashTests : IDisposable
    {
        readonly MainWindowFixture fixture;
        /// <summary>
        /// The waypoints of All Data when this test began. xUnit makes a new instance, and so a new
        /// snapshot, for each test.
        /// </summary>
        readonly List<bc.NamedIntf_t> before;

        public CrashTests(MainWindowFixture aFixture) { fixture = aFixture; before = Items(); }

        /// <summary>The items a test made leave the library again.</summary>
        public void Dispose()
        {
            Module1.GetSelection().Clear();
            foreach (var item in Items().Except(before).OfType<bc.WaypointTag_t>())
            {
                Module1.EraseStoredWaypoint(item.Id);
            }
        }

        static bc.ListTag_t AllData => (bc.ListTag_t)Module1.GetFolderDatabase().AllData;

        static List<bc.NamedIntf_t> Items()
        {
            // Collects every key of All Data's store, keeps only the waypoint keys and turns each
            // key's pointer into a waypoint tag; tracks and routes are left out.
            var keys = new List<bc.FolderDataListCache_t.KeyTag_t>();
            Module1.CollectDataStoreKeys(AllData.DataStore, keys);
            return keys.Where(k => k.Type == bc.FolderDataListCache_t.KeyType_t.eWaypoint)
                .Select(k => (bc.NamedIntf_t)bc.WaypointTag_t.Waypoint((gdb.WaypointId_t*)k.Key)).ToList();
        }

        static object Field(object aObject, string aName)
        {
            // Walks up from the object's own type through its base types, because reflection on
            // one type does not return private fields declared by its bases; MissingFieldException
            // when no type declares the name.
            for (var type = aObject.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return field.GetValue(aObject);
            }
            throw new MissingFieldException(aName);
        }

        /// <summary>
        /// Invokes a non-public handler declared on aType, such as Control's OnMouseDown, with
        /// aArgs.
        /// </summary>
        static void Raise(object aTarget, Type aType, string aHandler, EventArgs aArgs) =>
            aType.GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aTarget, new object[] { aArgs });

        /// <summary>
        /// Builds a message for the control's handle, with wParam the key code or character and
        /// lParam zero, and passes it to Control.WndProc as if the window had received it.
        /// </summary>
        static void Key(Control aControl, int aMessage, int aWParam) =>
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(aControl, new object[] { Message.Create(aControl.Handle, aMessage, (IntPtr)aWParam, IntPtr.Zero) });

        /// <summary>A waypoint made in View > Recenter at the position; its name.</summary>
        string Waypoint(string aPosition)
        {
            fixture.Recenter(aPosition, "mCreateWaypointButton");
            return Items().Except(before).Cast<bc.WaypointTag_t>().Last().Name;
        }

        [Fact]
        public void TheMeasureLineTakesFurtherPointsAndShowsItsWholeLengthAndItsLastBearing()
        {
            fixture.Recenter("N40 00.000 W105 00.000", "mRecenterButton");
            var map = MainWindowFixture.All(fixture.Window).OfType<bc.MapView2d_t>().Single();
            var centre = new Point(map.ClientSize.Width / 2, map.ClientSize.Height / 2);
            // 4096 semicircles a pixel: the globe's scale halved eleven times
            for (int i = 0; i < 30; i++) map.ViewController().ZoomOut(centre);
            for (int i = 0; i < 11; i++) map.ViewController().ZoomIn(centre);
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eRuler);
            // 200 pixels north, then 200 pixels due east along the centre's parallel
            foreach (var point in new[] { new Point(centre.X - 100, centre.Y + 200), new Point(centre.X - 100, centre.Y) })
            {
                Raise(map, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
            }
            // The third point lies 100 px right of the centre, 200 px east of the second. A second
            // OnMouseDown with a click count of 2, then OnMouseDoubleClick, end the line.
            var end = new MouseEventArgs(MouseButtons.Left, 1, centre.X + 100, centre.Y, 0);
            Raise(map, typeof(Control), "OnMouseDown", end);
            Raise(map, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, end.X, end.Y, 0));
            Raise(map, typeof(Control), "OnMouseDoubleClick", end);

            // Of the ruler tool's rulers, the one holding a rubber band is the line just measured;
            // its label text is read from the native rubber band.
            var ruler = ((IEnumerable)Field(Module1.GetToolBelt().GetTool(bc.ToolBelt_t.ToolType_t.eRuler), "mRulers"))
                .OfType<bc.MapRulerImpl_t>().First(r => Field(r, "mRubberBand") != null);
            var band = ((Native.RubberBandHandle)Field(Field(ruler, "mRubberBand"), "mImpl")).Get();
            string text = Module1.NativeStringText((NativeStd.NativeString*)((byte*)band + 104));
            // The hand tool is restored before the asserts, so a failure does not leave the ruler
            // selected.
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);

            // each leg 200 pixels of 4096 semicircles: 0.0686646 degrees of a great circle, 7635 m
            var units = new Dictionary<string, double> { { "m", 1 }, { "km", 1000 }, { "ft", 0.3048 }, { "mi", 1609.344 }, { "nm", 1852 } };
            // The label reads number, unit, then bearing: "9.49 mi, 90°" splits into "9.49", "mi",
            // "" and "90°". Then 9.49 × 1609.344 = 15273 m, within 0.5% of 2 × 7635 = 15270 m.
            var parts = text.Split(' ', ',');
            Assert.InRange(double.Parse(parts[0]) * units[parts[1]], 2 * 7635.0 * 0.995, 2 * 7635.0 * 1.005);
            // The last leg runs due east along the parallel, so its bearing is 90°.
            Assert.EndsWith(", 90°", text);
        }

        [Fact]
        public void TheSearchBoxSelectsTheRowOfTheTypedNameAndThenAnotherOne()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            string first = Waypoint("N41 00.000 W105 00.000"), second = Waypoint("N41 05.000 W105 00.000");
            var list = MainWindowFixture.All(fixture.Window).OfType<bc.FolderDataList_t>().Single();
            var box = MainWindowFixture.All(fixture.Window).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<bc.UserDataComboBox_t>()).Single();
            typeof(bc.UserDataComboBox_t).GetMethod("BuildAutoCompleteList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, null);
            foreach (string name in new[] { first, second })
            {
                // typed as the keyboard types it: WM_CHAR per letter, then Enter's WM_KEYDOWN and WM_CHAR
                box.Text = string.Empty;
                foreach (char c in name + "\r")
                {
                    if (c == '\r') Key(box.ComboBox, 0x100, (int)Keys.Enter);
                    Key(box.ComboBox, 0x102, c);
                }
                Application.DoEvents();
                // Assert.Single fails unless exactly one row is selected, so for the second name
                // the first name's row must no longer be selected; column 1 must hold the typed
                // name.
                Assert.Equal(name, list.Items[Assert.Single(list.SelectedIndices.Cast<int>())].SubItems[1].Text);
                Assert.Equal("1 item selected", ((ToolStripItem)Field(list, "mStatusLabel")).Text);
            }
        }

        [Fact]
        public void RedoOfAnUndoneDuplicateMakesTheCopyAgain()
        {
            Module1.GetSelection().SelectDisplayGroup(AllData.Id);
            string name = Waypoint("N42 00.000 W105 00.000");
            var original = (bc.WaypointTag_t)Items().Except(before).Single();
            Module1.GetSelection().Set(original);
            var editor = Module1.GetUserDataEditor();
            // Two Undo/Redo rounds: the second Redo must make the copy again after the first
            // Redo's copy was undone.
            editor.DuplicateSelectedData();
            editor.Undo();
            editor.Redo();
            editor.Undo();
            editor.Redo();
            // The original and exactly one copy carry the name. Dispose erases both, since neither
            // is in the snapshot.
            Assert.Equal(2, Items().Count(i => i.Name == name));
            Assert.Contains(original, Items());
        }
    }
}
