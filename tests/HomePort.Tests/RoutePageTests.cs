using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HomePort.Tests
{
    /// <summary>
    /// A route's properties page: the stops' Copy and Paste, a web link on its Notes tab, and
    /// another item's page shown after one of its tabs.
    /// </summary>
    [Collection("MainWindow")]
    public class RoutePageTests
    {
        readonly MainWindowFixture fixture;

        public RoutePageTests(MainWindowFixture aFixture) { fixture = aFixture; }

        static T Field<T>(object aOwner, string aName) => RoutePropertiesTests.Field<T>(aOwner, aName);

        static bc.PageManager_t Pages => Native.Singleton_t<bc.PageManager_t>.Instance;

        /// <summary>
        /// Ctrl+C on the first stop, then Ctrl+V with the third selected, puts the first stop's
        /// waypoint in before the third; the stops' menu opens again afterwards, Paste enabled.
        /// </summary>
        [Fact]
        public void ACopiedStopPastesBeforeTheSelectedStop()
        {
            RoutePropertiesTests.DrawRoute(47.61, -122.33, 47.63, -122.34, 47.66, -122.31);
            var stops = MainWindowFixture.All(Field<Control>(Pages, "mDataPropertiesPage")).OfType<bc.MarineRouteStopsPanel_t>().Single();
            var list = MainWindowFixture.All(stops).OfType<ListView>().Single();
            var names = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            Pages.ShowPropertiesPage();
            Application.DoEvents();
            System.Action<string, object> call = (aName, aArgs) => typeof(bc.MarineRouteStopsPanel_t)
                .GetMethod(aName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(stops, new[] { list, aArgs });

            list.Items[0].Selected = true;
            call("HandleKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            list.SelectedIndices.Clear();
            list.Items[2].Selected = true;
            call("HandleKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
            Application.DoEvents();

            Assert.Equal(new[] { names[0], names[1], names[0], names[2] }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            call("HandleMenuOpening", new CancelEventArgs());
            Assert.True(Field<ToolStripMenuItem>(stops, "mPasteMenuItem").Enabled);
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// Web link on a route's Notes tab: the link shows there, also when the route's page is
        /// shown again.
        /// </summary>
        [Fact]
        public void AWebLinkAddedToARouteShowsOnItsNotesTab()
        {
            var route = RoutePropertiesTests.DrawRoute(47.70, -122.40, 47.71, -122.42, 47.72, -122.44);
            var notes = Field<TabPage>(Pages, "mNotesPage");
            Pages.ShowPropertiesPage();
            Field<TabControl>(Pages, "mTabControl").SelectTab(notes);
            Application.DoEvents();
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                var box = Application.OpenForms.OfType<Native.InputBox_t>().FirstOrDefault();
                if (box == null) return;
                timer.Stop();
                Field<TextBox>(box, "mResult").Text = "https://example.org/trail";
                Field<Button>(box, "mOK").PerformClick();
            };
            timer.Start();
            Field<Button>(notes, "mWebLinkButton").PerformClick();
            Application.DoEvents();

            Module1.GetSelection().Clear();
            Module1.GetSelection().Set(route);
            Application.DoEvents();
            Assert.Equal(new[] { "https://example.org/trail" }, route.Links);
            Assert.Contains("https://example.org/trail", Field<bc.FilesListView_t>(notes, "mUserData").Items.Cast<ListViewItem>().Select(i => i.Text));
            Module1.GetSelection().Clear();
        }

        /// <summary>
        /// A waypoint's page shown after a route's page on its last tab, then no page: while the
        /// tabs are taken away the selected index never points past the last tab left (Mono
        /// paints it), and a tab of the waypoint's page is shown.
        /// </summary>
        [Fact]
        public void AnotherItemsPageAfterARoutesLastTabShowsOneOfItsTabs()
        {
            var list = MainWindowFixture.All(fixture.Window).OfType<bc.FolderDataList_t>().Single();
            fixture.Recenter("N47 36.000 W122 40.000", "mCreateWaypointButton");
            var waypoint = (bc.WaypointTag_t)list.Items[list.VirtualListSize - 1].Tag;
            RoutePropertiesTests.DrawRoute(47.61, -122.33, 47.63, -122.34, 47.66, -122.31);
            var tabs = Field<TabControl>(Pages, "mTabControl");
            tabs.SelectedIndex = tabs.TabCount - 1;
            bool pastTheEnd = false;
            ControlEventHandler removed = (s, e) => pastTheEnd |= tabs.SelectedIndex >= tabs.TabCount;
            tabs.ControlRemoved += removed;
            try
            {
                Module1.GetSelection().Set(waypoint);
                Application.DoEvents();
                Assert.Contains(tabs.SelectedTab, tabs.TabPages.Cast<TabPage>());
                Module1.GetSelection().Clear();
            }
            finally
            {
                tabs.ControlRemoved -= removed;
            }
            Assert.False(pastTheEnd);
        }

        /// <summary>
        /// A route's directions lists shown for one route, then another, then hidden and closed:
        /// neither stays hooked to the units change.
        /// </summary>
        [Fact]
        public void ARouteDirectionsListShownTwiceLetsGoWhenHidden()
        {
            var first = RoutePropertiesTests.DrawRoute(47.61, -122.33, 47.63, -122.34, 47.66, -122.31);
            var second = RoutePropertiesTests.DrawRoute(47.51, -122.23, 47.53, -122.24, 47.56, -122.21);
            var full = new bc.RouteDirectionsList_t();
            var simple = new bc.SimpleRouteDirectionsList_t();
            full.ShowProperties(first);
            full.ShowProperties(second);
            full.HideProperties();
            full.Dispose();
            simple.ShowProperties(first);
            simple.ShowProperties(second);
            simple.HideProperties();
            simple.Dispose();
            Module1.GetSelection().Clear();

            var units = Field<bc.UnitsUpdatedHandler_t>(Native.Singleton_t<bc.UnitsEvents_t>.Instance, "UnitsUpdated");
            Assert.DoesNotContain(units.GetInvocationList(), d => d.Target == full || d.Target == simple);
        }
    }
}
