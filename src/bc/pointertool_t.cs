/*
 * The selection tool for map panels. A left press starts a marquee when the panel's controller has
 * a geo projector. On release, everything in the marquee is selected if it was dragged past the
 * system drag size; otherwise the object nearest the click is selected, and holding Ctrl adds to
 * the selection. A right press and release opens the tool belt's context menu, and a double click
 * drops a marquee in progress. Each panel gets a PopupList_t set to respond to double clicks.
 * mLButtonDown and mRButtonDown pair each release with a press this tool accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Native;
using System.Drawing;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class PointerTool_t : PanningTool_t
    {
        public PointerTool_t()
        {
            mLButtonDown = false;
            mRButtonDown = false;
            mMarquee = null;
            mPopupLists = new Dictionary<Panel, PopupList_t>();
        }

        public override void Deselect()
        {
            base.Deselect();
            // A using on a null or non-disposable marquee does nothing, so this is harmless when
            // no marquee exists.
            using (mMarquee as IDisposable) { }
            mMarquee = null;
        }

        protected override void RegisterHandlers(Panel aControl)
        {
            // The popup list is built before base.RegisterHandlers runs, so mTargets must already
            // hold aControl. An old list for the same panel is disposed and replaced.
            PopupList_t popupList = new PopupList_t(mTargets[aControl]);
            popupList.DoubleClickProperty = true;
            popupList.Initialize();
            if (mPopupLists.ContainsKey(aControl) == true)
            {
                using (mPopupLists[aControl]) { }
            }
            mPopupLists[aControl] = popupList;

            base.RegisterHandlers(aControl);
            aControl.MouseDown += new MouseEventHandler(HandleMouseDown);
            aControl.MouseUp += new MouseEventHandler(HandleMouseUp);
            aControl.DoubleClick += new EventHandler(HandleDoubleClick);
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
            aControl.MouseUp -= new MouseEventHandler(HandleMouseUp);
            aControl.DoubleClick -= new EventHandler(HandleDoubleClick);
            if (mPopupLists.ContainsKey(aControl) == true)
            {
                using (mPopupLists[aControl]) { }
                mPopupLists.Remove(aControl);
            }
        }

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = Cursors.Arrow;
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            Panel control = null;
            Tool_t.ToolTarget_t target = null;

            control = (Panel)sender;

            // A press on an inactive tool or an inhibited panel sets no flag, so the matching
            // release is ignored too.
            if (IsSelected() == false || IsInhibited(control) == true)
            {
                return;
            }

            control.Focus();

            if (e.Button == MouseButtons.Left)
            {
                mLButtonDown = true;

                // Any earlier marquee is disposed before a new one may be created.
                using (mMarquee as IDisposable) { }

                target = mTargets[control];

                // Without a geo projector, no marquee is created for this press.
                if (target.Controller.HasGeoProjector() == true)
                {
                    Point point = e.Location;
                    mMarquee = target.Overlay.CreateMarquee(point);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                mRButtonDown = true;
            }
        }

        private void HandleDoubleClick(object sender, EventArgs e)
        {
            Panel control = null;

            control = (Panel)sender;

            if (IsSelected() == false || IsInhibited(control) == true)
            {
                return;
            }

            // With the flag cleared, a left release that follows the double click without a new
            // press selects nothing.
            mLButtonDown = false;
            if (mMarquee != null)
            {
                using (mMarquee as IDisposable) { }
                mMarquee = null;
            }
        }

        /// <summary>
        /// Releasing the left button selects: the objects inside the marquee when one was dragged
        /// open, otherwise the object nearest the click (Ctrl adds to the selection). Releasing
        /// the right button opens the tool belt's context menu at the click.
        /// </summary>
        private unsafe void HandleMouseUp(object sender, MouseEventArgs e)
        {
            Panel control = (Panel)sender;

            if (IsSelected() == false || IsInhibited(control) == true)
            {
                return;
            }

            Tool_t.ToolTarget_t target = mTargets[control];
            bool append = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (e.Button == MouseButtons.Left && mLButtonDown)
            {
                mLButtonDown = false;
                // The box is read before the marquee is disposed. With no marquee it is
                // Rectangle.Empty, whose zero size never exceeds the drag size, so the nearest
                // object is chosen.
                Rectangle box = mMarquee != null ? mMarquee.Box() : Rectangle.Empty;
                using (mMarquee as IDisposable) { }
                mMarquee = null;

                // Panels without a NearestSearch select nothing, but the marquee above has still
                // been cleared.
                if (target.NearestSearch != null)
                {
                    // Either side past the drag size counts as a drag. For example, with a 4 × 4
                    // drag size a 10 × 2 box selects within the box, while a 3 × 3 box picks the
                    // object nearest (e.X, e.Y).
                    if (box.Width > SystemInformation.DragSize.Width || box.Height > SystemInformation.DragSize.Height)
                    {
                        Module1.SelectObjectsInBox(target.NearestSearch, box, append);
                    }
                    else
                    {
                        Module1.SelectNearestObject(target.NearestSearch, e.X, e.Y, append);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right && mRButtonDown)
            {
                mRButtonDown = false;
                // The menu opens only for a right release whose press this tool accepted.
                Module1.GetToolBelt().ShowMenu(control, e);
            }
        }

        /// <summary>
        /// The marquee in progress and every control's popup list are disposed.
        /// </summary>
        private void Destroy()
        {
            using (mMarquee as IDisposable) { }
            mMarquee = null;
            foreach (PopupList_t popupList in mPopupLists.Values)
            {
                // Each popup list is disposed, and then the dictionary is emptied.
                using (popupList) { }
            }
            mPopupLists.Clear();
        }

        protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing == true)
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

        private bool mLButtonDown;
        private bool mRButtonDown;

        private MarqueeIntf_t mMarquee;
        private Dictionary<Panel, PopupList_t> mPopupLists;
    }
}
