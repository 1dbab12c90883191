using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    [Collection("MainWindow")]
    public class MapToolTests
    {
        readonly bc.MainForm_t window;

        public MapToolTests(MainWindowFixture aFixture) { window = aFixture.Window; }

        static void Raise(Control aControl, string aHandler, MouseEventArgs aArgs) =>
            typeof(Control).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aControl, new object[] { aArgs });

        [Fact]
        public unsafe void AWaypointToolClickAtTheRecentredViewsCentreMakesAWaypointThere()
        {
            window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>())
                .First(i => i.Text == "Recenter").PerformClick();
            var recenter = Application.OpenForms.OfType<bc.RecenterForm_t>().Single();
            MainWindowFixture.All(recenter).OfType<TextBox>().Single(c => c.Name == "mPositionText").Text = "N47 40.500 W122 15.250";
            MainWindowFixture.All(recenter).OfType<Button>().Single(c => c.Name == "mRecenterButton").PerformClick();
            recenter.Close();

            var map = MainWindowFixture.All(window).OfType<bc.MapView2d_t>().Single();
            var list = MainWindowFixture.All(window).OfType<bc.FolderDataList_t>().Single();
            var before = list.DataCache.CurrentCache.Keys.Select(k => k.DisplayName).ToList();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eWaypointCreate);
            var click = new MouseEventArgs(MouseButtons.Left, 1, map.ClientSize.Width / 2, map.ClientSize.Height / 2, 0);
            Raise(map, "OnMouseDown", click);
            Raise(map, "OnMouseUp", click);
            Raise(map, "OnMouseClick", click);
            Application.DoEvents();
            Module1.GetToolBelt().ForceSelect(bc.ToolBelt_t.ToolType_t.eHand);

            var made = list.DataCache.CurrentCache.Keys.Single(k => !before.Contains(k.DisplayName));
            int* position = (int*)Module1.GetWaypointPosition2(Module1.FindWaypoint((gdb.WaypointId_t*)made.Key));
            Assert.InRange(position[0], Math.Round(47.675 / 180 * 2147483648.0) - 2, Math.Round(47.675 / 180 * 2147483648.0) + 2);
            Assert.InRange(position[1], Math.Round(-122.2541667 / 180 * 2147483648.0) - 2, Math.Round(-122.2541667 / 180 * 2147483648.0) + 2);
        }
    }
}
