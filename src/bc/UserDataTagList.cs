/*
 * A panel that lists, as tags, the lists referencing one bound waypoint, track, route, KML overlay
 * or JNX overlay. Binding clears the previous item, stores the new one and, when the selected
 * display group has a folder database, builds the tags and hooks the click and database events.
 * Clicking a tag selects that list's display group, and its remove button takes the item out of
 * the list. The tags are rebuilt whenever a database transaction completes. ClearControl undoes a
 * binding, and Dispose calls it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    unsafe partial class UserDataTagList : UserControl
    {
        /// <summary>
        /// These five fields hold the bound item. Each Bind calls ClearControl first, so at most
        /// one of them is non-null.
        /// </summary>
        JnxOverlayTag_t mJnx;
        KmlOverlayTag_t mKml;
        RouteTag_t mRoute;
        TrackTag_t mTrack;
        WaypointTag_t mWaypoint;
        TableLayoutPanel mLayout = new TableLayoutPanel();
        Label mListLabel = new Label();
        TagBox_t mTagListBox = new TagBox_t();
        Label mCategoryDescription = new Label();

        public UserDataTagList()
        {
            mJnx = null;
            mKml = null;
            mRoute = null;
            mTrack = null;
            mWaypoint = null;

            // If building the layout throws, the partly built control is disposed before the
            // exception is rethrown.
            try
            {
                mListLabel.AutoSize = true;
                // The top margin of 9 gives the heading label extra space above it.
                mListLabel.Margin = new Padding(3, 9, 3, 3);
                mListLabel.Name = "mListLabel";
                mListLabel.Text = string.Empty;

                mTagListBox.AutoScroll = true;
                mTagListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                mTagListBox.Dock = System.Windows.Forms.DockStyle.Fill;
                mTagListBox.Padding = new System.Windows.Forms.Padding(3);
                mTagListBox.Margin = new System.Windows.Forms.Padding(3);
                mTagListBox.Name = "mTagListBox";

                mCategoryDescription.AutoSize = true;
                mCategoryDescription.Margin = new Padding(3);
                mCategoryDescription.Name = "mDescription";
                mCategoryDescription.Text = string.Empty;

                // The layout has one full-width column and three rows: heading, tag list and
                // description. The middle row takes 100 percent of the remaining height, and the
                // other two size to their content.
                mLayout.ColumnCount = 1;
                mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                mLayout.Controls.Add(mListLabel, 0, 0);
                mLayout.Controls.Add(mTagListBox, 0, 1);
                mLayout.Controls.Add(mCategoryDescription, 0, 2);
                mLayout.Dock = DockStyle.Fill;
                mLayout.Name = "mLayout";
                mLayout.RowCount = 3;
                mLayout.RowStyles.Add(new RowStyle());
                mLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                mLayout.RowStyles.Add(new RowStyle());

                Controls.Add(mLayout);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public void Bind(WaypointTag_t aWaypoint)
        {
            // ClearControl removes any earlier handlers first, so repeated Binds do not pile up
            // subscriptions.
            ClearControl();
            mWaypoint = aWaypoint;
            // Without a folder database, the item stays stored but no tags are shown and no
            // handlers are hooked. A later ClearControl then removes handlers that were never
            // added, which leaves the events unchanged.
            if (!Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase)
            {
                return;
            }

            Reinitialize();

            mTagListBox.TagClick += HandleTagListClick;
            mTagListBox.RemoveClick += HandleTagListRemoveClick;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        public void Bind(TrackTag_t aTrack)
        {
            ClearControl();
            mTrack = aTrack;
            if (!Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase)
            {
                return;
            }

            Reinitialize();

            mTagListBox.TagClick += HandleTagListClick;
            mTagListBox.RemoveClick += HandleTagListRemoveClick;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        public void Bind(RouteTag_t aRoute)
        {
            ClearControl();
            mRoute = aRoute;
            if (!Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase)
            {
                return;
            }

            Reinitialize();

            mTagListBox.TagClick += HandleTagListClick;
            mTagListBox.RemoveClick += HandleTagListRemoveClick;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        public void Bind(KmlOverlayTag_t aOverlay)
        {
            ClearControl();
            mKml = aOverlay;
            if (!Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase)
            {
                return;
            }

            Reinitialize();

            mTagListBox.TagClick += HandleTagListClick;
            mTagListBox.RemoveClick += HandleTagListRemoveClick;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        public void Bind(JnxOverlayTag_t aOverlay)
        {
            ClearControl();
            mJnx = aOverlay;
            if (!Module1.GetSelection().SelectedDisplayGroup().HasFolderDatabase)
            {
                return;
            }

            Reinitialize();

            mTagListBox.TagClick += HandleTagListClick;
            mTagListBox.RemoveClick += HandleTagListRemoveClick;
            Module1.GetSelection().DatabaseEvents().TransactionComplete += HandleTransactionComplete;
        }

        public void ClearControl()
        {
            // Handlers are hooked only after a field has been set, so when nothing is bound there
            // are no subscriptions left to remove.
            if (mJnx == null && mKml == null && mRoute == null && mTrack == null && mWaypoint == null)
            {
                return;
            }

            mJnx = null;
            mKml = null;
            mRoute = null;
            mTrack = null;
            mWaypoint = null;

            mTagListBox.TagClick -= HandleTagListClick;
            mTagListBox.RemoveClick -= HandleTagListRemoveClick;
            // Clear empties the shown tags so that none from the previous item remain.
            mTagListBox.Clear();

            Module1.GetSelection().DatabaseEvents().TransactionComplete -= HandleTransactionComplete;
        }

        private void HandleTagListClick(Object sender, EventArgs e)
        {
            ListTag_t list = null;

            // The click is ignored unless the selected display group lies under the folder
            // database's group.
            if (!Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetFolderDatabase().Group))
            {
                return;
            }

            // The sender is the clicked tag's pair, and its First holds the list id that
            // Reinitialize stored from ListId.
            Native.TagPair cell = (Native.TagPair)sender;
            int listId = Convert.ToInt32(cell.First);
            list = Module1.GetFolderDatabase().List(listId);
            Guid selectId = list.Id;
            // The list is selected by its Guid, which switches the selected display group to that
            // list.
            Module1.GetSelection().SelectDisplayGroup(selectId);
        }

        /// <summary>
        /// The item bound: at most one of the five is set.
        /// </summary>
        private object BoundItem()
        {
            // If more than one field were set, this order decides which item wins: waypoint,
            // track, route, KML, then JNX.
            if (mWaypoint != null) return mWaypoint;
            if (mTrack != null) return mTrack;
            if (mRoute != null) return mRoute;
            if (mKml != null) return mKml;
            return mJnx;
        }

        /// <summary>
        /// Shows one tag per list of the library that holds the bound item: the list's id and its
        /// name.
        /// </summary>
        private void Reinitialize()
        {
            List<Native.TagPair> lTags = new List<Native.TagPair>();
            object lItem = BoundItem();
            if (lItem != null)
            {
                // Only groups that are ListTag_t become tags. For example, an item in two lists
                // and one other kind of group shows two tags.
                foreach (DisplayGroup_t lGroup in Module1.GroupsReferencing(lItem))
                {
                    ListTag_t lList = lGroup as ListTag_t;
                    if (lList != null)
                    {
                        lTags.Add(new Native.TagPair(lList.ListId, lList.Name));
                    }
                }
            }
            // Set always runs, so when nothing is bound the list box is replaced with an empty
            // list.
            mTagListBox.Set(lTags);
        }

        /// <summary>
        /// The remove button of a tag takes the bound item out of that list; the list shown is
        /// rebuilt when the change's transaction completes.
        /// </summary>
        private void HandleTagListRemoveClick(Object sender, EventArgs e)
        {
            Native.TagPair cell = (Native.TagPair)sender;
            object lItem = BoundItem();
            if (lItem != null)
            {
                // The list is not refreshed here. HandleTransactionComplete rebuilds it once the
                // removal's transaction completes.
                Module1.RemoveItemFromList(Convert.ToInt32(cell.First), lItem);
            }
        }

        private void Destruct()
        {
            ClearControl();
        }

        /// <summary>
        /// The change set is ignored: every completed transaction rebuilds the whole tag list.
        /// </summary>
        private unsafe void HandleTransactionComplete(NativeStd.TableChangeSet* aTableChanges)
        {
            Reinitialize();
        }
        /// <summary>
        /// Only an explicit dispose runs ClearControl to unhook the database event. The finalizer
        /// path passes straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
