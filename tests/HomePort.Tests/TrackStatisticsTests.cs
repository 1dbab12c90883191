/*
 * Tests the track properties page, the error marking of refused input in the name and elevation
 * boxes, and the track animator. HillTrack writes five raw trackpoint records into a zeroed native
 * block, then stores them as a track in All Data and selects it. The tests then show the
 * properties page and read private controls by reflection. Each test hides the page, clears the
 * selection and erases what it made, mostly before its assertions, so the shared main window is
 * left as it was found.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public unsafe class TrackStatisticsTests
    {
        readonly bc.MainForm_t window;

        public TrackStatisticsTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        /// <summary>
        /// Reads the Text of a private control field by name; a missing field ends in an exception.
        /// </summary>
        static string Text(Control aControl, string aField) =>
            ((Control)aControl.GetType().GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aControl)).Text;

        /// <summary>
        /// A track of five points a kilometre apart, northwards, climbing from 10 m to 250 m in an
        /// hour (a point each quarter of an hour), stored in All Data and selected.
        /// </summary>
        internal static bc.TrackTag_t HillTrack()
        {
            // The record is written by byte offset within sizeof(gdb.Trackpoint_t), so the writes
            // below depend on that struct's layout.
            int size = sizeof(gdb.Trackpoint_t);
            var points = (byte*)Module1.NewZeroedBlock((uint)(5 * size));
            for (int i = 0; i < 5; i++)
            {
                // Offsets 0 and 4 hold degrees scaled by 2^31/180 as 32-bit integers, which puts
                // point i at 47 + 0.009·i north, 8 east. Offset 8 grows by 900 per point, for 3600
                // over the track. Offset 16 holds elevations of 10, 70, 130, 190 and 250 m.
                byte* point = points + i * size;
                *(int*)point = (int)((47.0 + 0.009 * i) * 2147483648.0 / 180.0);
                *(int*)(point + 4) = (int)(8.0 * 2147483648.0 / 180.0);
                *(uint*)(point + 8) = 1000000000u + 900u * (uint)i;
                point[12] = 1;
                *(double*)(point + 16) = 10.0 + 60.0 * i;
                point[13] = 1;
            }
            // Storing returns the new id. Selecting it is what makes a later ShowPropertiesPage
            // show this track.
            var id = Module1.StoreNewTrack((bc.ListTag_t)Module1.GetFolderDatabase().AllData, "Hill", (gdb.Trackpoint_t*)points, 5);
            Module1.GetSelection().Set(id);
            return bc.TrackTag_t.Track(id);
        }

        [Fact]
        public void TheTracksPropertiesShowItsPointsLengthTimeAndElevations()
        {
            var track = HillTrack();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var stats = Application.OpenForms.Cast<Form>().SelectMany(MainWindowFixture.All).OfType<bc.TrackStatsPanel_t>().Single(p => p.Visible);
            // The expected values follow from HillTrack. There are five points, and four legs of
            // 0.009° latitude give 4003 m. Four steps of 900 s give 01:00:00. The elevations only
            // climb, so the ascent is 250 − 10 = 240 m. The expected strings go through the
            // program's own formatters, so unit settings don't change the outcome.
            Assert.Equal("5", Text(stats, "mPoints"));
            Assert.Equal(Module1.FormatDistance(4003.0), Text(stats, "mLength"));
            Assert.Equal("01:00:00", Text(stats, "mElapsed"));
            Assert.Equal(Module1.FormatElevation(10.0), Text(stats, "mMinElevation"));
            Assert.Equal(Module1.FormatElevation(250.0), Text(stats, "mMaxElevation"));
            Assert.Equal(Module1.FormatElevation(240.0), Text(stats, "mAscent"));
            var points = Application.OpenForms.Cast<Form>().SelectMany(MainWindowFixture.All).OfType<bc.TrackPointsList_t>().Single(p => p.Visible);
            // The first row's elevation cell is found through its column heading rather than a
            // fixed index.
            Assert.Equal(Module1.FormatElevation(10.0), points.Items[0].SubItems[points.Columns.Cast<ColumnHeader>().Single(c => c.Text == "Elevation").Index].Text);
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();
            Module1.GetSelection().Clear();
            Module1.EraseStoredTrack(track.Id);
        }

        /// <summary>
        /// Enter in the track's emptied name box: the name parse refuses it as on leaving the box,
        /// so the track keeps its name and the box carries the parse's error, its icon beside the box.
        /// </summary>
        [Fact]
        public void EnterOnAnEmptiedTrackNameKeepsTheNameAndMarksTheBox()
        {
            var track = HillTrack();
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var tab = Application.OpenForms.Cast<Form>().SelectMany(MainWindowFixture.All).OfType<bc.TrackPropertiesTab_t>().Single(p => p.Visible);
            var name = (TextBox)tab.GetType().GetField("mName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            // An emptied box and Enter, sent straight to the protected OnKeyDown, exercise the
            // same name parse as leaving the box.
            name.Text = "";
            typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { new KeyEventArgs(Keys.Enter) });
            var converter = Native.Singleton_t<bc.UserDataNamingConverter_t>.Instance;
            // The naming converter singleton owns the ErrorProvider, so the box's error text is
            // read from it.
            string error = ((ErrorProvider)converter.GetType().GetField("mErrorProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(converter)).GetError(name);
            // The error icon is a child window of the box's parent, found by its type name. The
            // first visible one is taken; if none is visible, the result is an empty rectangle and
            // the bounds check fails.
            var icon = name.Parent.Controls.Cast<Control>().Where(c => c.GetType().Name == "ErrorWindow" && c.Visible).Select(c => c.Bounds).FirstOrDefault();
            string kept = track.Name;
            // Puts the text back and resets the converter's error before the page is hidden and
            // the track erased.
            name.Text = "Hill";
            converter.ResetErrorValue();
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();
            Module1.GetSelection().Clear();
            Module1.EraseStoredTrack(track.Id);
            Assert.Equal("Hill", kept);
            Assert.Equal("A track must have a name.", error);
            // The icon has to sit inside the parent, to the right of the box and within its top
            // and bottom. The failure message shows both rectangles.
            Assert.True(name.Parent.ClientRectangle.Contains(icon) && icon.Left >= name.Right && icon.Top >= name.Top && icon.Bottom <= name.Bottom, icon + " beside " + name.Bounds);
        }

        /// <summary>
        /// Enter on "abc" in a waypoint's elevation box: the number parse refuses it and marks
        /// the box, its icon beside the box as the name's is.
        /// </summary>
        [Fact]
        public void EnterOnARefusedWaypointElevationShowsTheErrorIconBesideTheBox()
        {
            Module1.GetSelection().SelectDisplayGroup(((bc.ListTag_t)Module1.GetFolderDatabase().AllData).Id);
            Assert.True(Module1.CreateWaypointAt(EditorCommandTests.At(47.2, 8.2)));
            Application.DoEvents();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            // The waypoint is created with All Data selected, and the last waypoint row in the
            // data list is taken as the new one.
            Module1.GetSelection().Set(Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Tag).OfType<bc.WaypointTag_t>().Last());
            Native.Singleton_t<bc.PageManager_t>.Instance.ShowPropertiesPage();
            Application.DoEvents();
            var tab = Application.OpenForms.Cast<Form>().SelectMany(MainWindowFixture.All).OfType<bc.WaypointPropertiesTab_t>().Single(p => p.Visible);
            var elevation = (TextBox)tab.GetType().GetField("mElevation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            var keyDown = typeof(TextBox).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            elevation.Text = "abc";
            // Enter on text that is not a number. Escape is sent afterwards, once the error and
            // icon have been read.
            keyDown.Invoke(elevation, new object[] { new KeyEventArgs(Keys.Enter) });
            var converter = Native.Singleton_t<bc.DataBindingConverter_t>.Instance;
            string error = ((ErrorProvider)converter.GetType().GetField("mErrorProvider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(converter)).GetError(elevation);
            var icon = elevation.Parent.Controls.Cast<Control>().Where(c => c.GetType().Name == "ErrorWindow" && c.Visible).Select(c => c.Bounds).FirstOrDefault();
            keyDown.Invoke(elevation, new object[] { new KeyEventArgs(Keys.Escape) });
            converter.ResetErrorValue();
            Native.Singleton_t<bc.PageManager_t>.Instance.HideProperties();
            Module1.GetSelection().Clear();
            Assert.Equal("Invalid value", error);
            Assert.True(elevation.Parent.ClientRectangle.Contains(icon) && icon.Left >= elevation.Right && icon.Top >= elevation.Top && icon.Bottom <= elevation.Bottom, icon + " beside " + elevation.Bounds);
        }

        [Fact]
        public void AnimatingATrackShowsTheStatsToolbarWhoseDistanceAndTimeGrowAndTheSpeedsReadTheirMultiplier()
        {
            var track = HillTrack();
            var toolbars = MainWindowFixture.All(window).OfType<ToolStrip>().ToList();
            var control = toolbars.OfType<bc.AnimatorControlToolbar_t>().Single();
            var stats = toolbars.OfType<bc.AnimatorStatsToolbar_t>().Single();
            var speeds = control.Items.OfType<ToolStripComboBox>().Single();
            // Items 4 and 5 of the speed box must read 1x and 2x.
            Assert.Equal("1x", speeds.Items[4].ToString());
            Assert.Equal("2x", speeds.Items[5].ToString());
            Module1.GetAnimator().Start();
            // Starting the animator on the selected track shows the stats toolbar at once.
            Assert.True(stats.Visible);
            string time = stats.Items["mTimeValue"].Text;
            string distance = stats.Items["mDistanceValue"].Text;
            // About 600 ms of sleeping and pumping lets the animation advance, so distance and
            // time differ from their first readings.
            for (int i = 0; i < 5; i++)
            {
                System.Threading.Thread.Sleep(120);
                Application.DoEvents();
            }
            Assert.NotEqual(distance, stats.Items["mDistanceValue"].Text);
            Assert.NotEqual(time, stats.Items["mTimeValue"].Text);
            // The track runs due north at a constant longitude, so the bearing reads 0°.
            Assert.StartsWith("0°", stats.Items["mBearingValue"].Text);
            // The speed box has to stay on the toolbar itself, not in its overflow.
            Assert.Equal(ToolStripItemPlacement.Main, speeds.Placement);
            Module1.GetAnimator().Stop();
            Module1.GetSelection().Clear();
            Module1.EraseStoredTrack(track.Id);
        }
    }
}
