/*
 * A panning tool that creates a waypoint at the map position of a left click, and keeps one popup
 * list per registered panel. Registering a panel hooks the click handler and builds and
 * initializes that panel's popup list from its mTargets entry, disposing any list it replaces.
 * Unregistering disposes and removes that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using geo;

namespace bc
{
    partial class WaypointCreateTool_t : PanningTool_t
    {
        public WaypointCreateTool_t()
        {
            // The cursor is fetched once and shared by every panel this tool sets.
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            mPopupLists = new Dictionary<Panel, PopupList_t>();
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            base.RegisterHandlers(aControl);
            aControl.MouseClick += HandleMouseClick;
            // mTargets must already hold an entry for aControl, or this indexer throws
            // KeyNotFoundException before any popup list is stored.
            PopupList_t popupList = new PopupList_t(mTargets[aControl]);

            popupList.Initialize();
            // Registering the same panel twice disposes the earlier popup list and keeps the new
            // one.
            if (mPopupLists.ContainsKey(aControl))
            {
                IDisposable item = mPopupLists[aControl];
                if (item != null)
                {
                    item.Dispose();
                }
            }
            mPopupLists[aControl] = popupList;
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            // The click handler is removed before the popup list is released.
            aControl.MouseClick -= HandleMouseClick;
            if (mPopupLists.ContainsKey(aControl))
            {
                IDisposable item = mPopupLists[aControl];
                if (item != null)
                {
                    item.Dispose();
                }
                mPopupLists.Remove(aControl);
            }
        }

        /// <summary>
        /// A left click that does not pan creates a waypoint where it landed.
        /// </summary>
        private void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Panel panel = (Panel)sender;
            // Only the left button counts, and only when IsInhibited returns false for this panel.
            if (e.Button == MouseButtons.Left && !IsInhibited(panel))
            {
                CreateWaypoint(panel, e);
            }
        }

        /// <summary>
        /// Creates a waypoint at the position under the mouse in the view.
        /// </summary>
        public unsafe void CreateWaypoint(Panel aControl, MouseEventArgs aMouseEvent)
        {
            geo.Position_t position;
            // PositionAt fills the stack-allocated position. A waypoint is created only when it
            // returns true for a panel that has a target.
            if (mTargets.ContainsKey(aControl) && mTargets[aControl].Controller.PositionAt(aMouseEvent.Location, &position))
            {
                Module1.CreateWaypointAt(&position);
            }
        }

        protected override void SetCursor(Panel aControl)
        {
            // Every panel under this tool shows the same waypoint-create cursor.
            aControl.Cursor = mCursor;
        }

        private Cursor mCursor;
        Dictionary<Panel, PopupList_t> mPopupLists;
    }
}
