/*
 * User control that lists, as clickable tags, the routes passing through one waypoint. Bind
 * attaches a waypoint, fills the tag box, and subscribes to tag clicks and to completed database
 * transactions, each of which refills the list. A click selects the route's display group, then
 * the route, and opens the properties view when that is enabled. ClearControl removes both
 * subscriptions and empties the box.
 */
using System;
using System.Windows.Forms;
using cj;

namespace bc {
   unsafe partial class RouteTagList_t : UserControl {
      TabControl mParent;
      WaypointTag_t mWaypoint = null;

      TableLayoutPanel mLayout = new TableLayoutPanel();
      Label mRouteListLabel = new Label();
      TagBox_t mRouteTagBox = new TagBox_t();

      public RouteTagList_t()
         : base() {
         mRouteListLabel.AutoSize = true;
         mRouteListLabel.Margin = new Padding(3, 9, 3, 3);
         mRouteListLabel.Name = "mRouteListLabel";
         mRouteListLabel.Text = string.Empty;

         mRouteTagBox.AutoScroll = true;
         mRouteTagBox.BorderStyle = BorderStyle.FixedSingle;
         mRouteTagBox.Dock = DockStyle.Fill;
         mRouteTagBox.Padding = new Padding(3, 3, 3, 3);
         mRouteTagBox.Margin = new Padding(3, 3, 3, 3);
         mRouteTagBox.Name = "mRouteTagBox";

         mLayout.ColumnCount = 1;
         mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
         mLayout.Dock = DockStyle.Fill;
         mLayout.Name = "mLayout";
         mLayout.RowCount = 2;
         mLayout.RowStyles.Add(new RowStyle());
         mLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
         mLayout.Controls.Add(mRouteListLabel, 0, 0);
         mLayout.Controls.Add(mRouteTagBox, 0, 1);

         Controls.Add(mLayout);
      }

      public void Bind(WaypointTag_t aWaypoint) {
         // Clearing first detaches any earlier waypoint's handlers, so a rebind never subscribes
         // twice.
         ClearControl();
         mWaypoint = aWaypoint;

         Reinitialize();

         mRouteTagBox.TagClick += new EventHandler(HandleRouteTagClick);

         Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
      }

      public void ClearControl() {
         // Returns early when nothing is bound, so handlers are removed only after a Bind.
         if (mWaypoint == null) {
            return;
         }
         mWaypoint = null;

         // A new delegate over the same method and target compares equal, so this removes the
         // handler added in Bind.
         mRouteTagBox.TagClick -= new EventHandler(HandleRouteTagClick);
         mRouteTagBox.Clear();

         Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
      }

      /// <summary>
      /// One tag per route through the bound waypoint, in every group that holds such a route:
      /// the tag's First is a RouteInfoTag_t (the group and the route's id), its text the route's
      /// name.
      /// </summary>
      unsafe void Reinitialize() {
         mRouteTagBox.Set(Module1.RoutesThroughWaypoint(mWaypoint.Id));
      }

      private void HandleRouteTagClick(object sender, EventArgs e) {
         RouteInfoTag_t rt = null;

         // The sender is the clicked tag pair, not the tag box; its First holds the RouteInfoTag_t
         // that Reinitialize put there.
         Native.TagPair theGeneric = (Native.TagPair)sender;

         rt = (RouteInfoTag_t)theGeneric.First;

         Guid tagId = rt.TargetDisplayGroup.Id;
         // The group holding the route is selected before the route itself.
         Module1.GetSelection().SelectDisplayGroup(tagId);
         Module1.GetSelection().Set(rt.TargetRouteId);


         if (Module1.GetUserDataEditor().PropertiesEnabled()) {
            Module1.GetUserDataEditor().ShowProperties();
         }

      }

      unsafe void HandleTransactionComplete(NativeStd.TableChangeSet* aTableChanges) {
         // The change set is not inspected; every completed transaction rebuilds the whole list
         // from the waypoint's id.
         Reinitialize();
      }
   }
}
