/*
 * Panning tool that also handles clicks and keeps one PopupList_t per registered panel, built from
 * that panel's tool target. Registration adds a click handler on top of the base panning handlers
 * and replaces any popup list already stored for the panel, disposing the old one. Unregistration
 * disposes the panel's list and removes it. The panel cursor is the waypoint-creation cursor taken
 * from the cursor factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    internal partial class AnnotationCreateTool_t : PanningTool_t
    {
        private Cursor mCursor;

        private Dictionary<Panel, PopupList_t> mPopupLists;

        public AnnotationCreateTool_t()
        {
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            mPopupLists = new Dictionary<Panel, PopupList_t>();
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            PopupList_t popupListT = null;
            base.RegisterHandlers(aControl);
            aControl.MouseClick += HandleMouseClick;
            // mTargets must already hold the panel, or the indexer throws before any popup list is
            // stored.
            popupListT = new PopupList_t(mTargets[aControl]);
            popupListT.Initialize();
            // Disposing the previous list means that registering the same panel twice does not
            // leave the first list undisposed.
            if (mPopupLists.ContainsKey(aControl))
            {
                IDisposable item = mPopupLists[aControl];
                if (item != null)
                {
                    item.Dispose();
                }
            }
            mPopupLists[aControl] = popupListT;
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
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

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = mCursor;
        }

        private void Destroy()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
