using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Native;

namespace bc
{
    /// <summary>
    /// The area of a BirdsEye imagery download marked with a rectangle: a left-button drag on a map
    /// panel draws a marquee from the press to the release. The tool raises SelectionAreaStarted,
    /// SelectionAreaChanged and SelectionAreaFinished with a region whose bounding box (at +24 of
    /// geo.Region_t, current: stale flag at +20 cleared) is the marquee's box.
    /// </summary>
    partial class BirdsEyeImageryCreateTool_t
    {
        /// <summary>
        /// Outline and highlight of the marquee, as ARGB words: opaque yellow and opaque orange.
        /// </summary>
        private const uint cOutlineColor = 0xFFFFFF00u;
        private const uint cHighlightColor = 0xFFFF8000u;

        public unsafe BirdsEyeImageryCreateTool_t()
        {
            mPreviousPoint = new NativePositionHolder((geo.Position_t*)Module1.NewZeroedBlock((uint)sizeof(geo.Position_t)));
            mToolCursor = Module1.GetCursorFactory().FeatureDrawTool();
            mOpenHandCursor = Module1.GetCursorFactory().HandToolOpen();
            mClosedHandCursor = Module1.GetCursorFactory().HandToolClosed();
            Enable();
        }

        /// <summary>
        /// Replaces the panel's marquee with one from aStartPoint to aEndPoint, drawn by the
        /// panel's tool overlay.
        /// </summary>
        private unsafe void CreateNewMarquee(geo.Position_t* aStartPoint, geo.Position_t* aEndPoint, Panel aControl)
        {
            DestroyMarquee(aControl);

            Tool_t.ToolTarget_t lTarget;
            if (!mTargets.TryGetValue(aControl, out lTarget) || lTarget.Overlay == null)
            {
                return;
            }

            uint lOutline = cOutlineColor;
            uint lHighlight = cHighlightColor;
            PersistentMarqueeIntf_t lMarquee = lTarget.Overlay.CreatePersistentMarquee(aStartPoint, aEndPoint, (gdi.Color_t*)&lOutline, (gdi.Color_t*)&lHighlight);
            if (lMarquee != null)
            {
                mMarquees[aControl] = lMarquee;
            }
        }

        /// <summary>
        /// Removes the marquee of every panel.
        /// </summary>
        public void DestroyMarquees()
        {
            List<Panel> lControls = new List<Panel>(mMarquees.Keys);
            foreach (Panel lControl in lControls)
            {
                DestroyMarquee(lControl);
            }
        }

        /// <summary>
        /// Disposes what the tool made for its panels: the marquees and the popup lists.
        /// </summary>
        private void DisposeUnusedSymbols()
        {
            DestroyMarquees();
            foreach (PopupList_t lPopupList in mPopupLists.Values)
            {
                IDisposable lDisposable = lPopupList;
                if (lDisposable != null)
                {
                    lDisposable.Dispose();
                }
            }
            mPopupLists.Clear();
        }

        /// <summary>
        /// A left press starts a new marquee at the geographic position under the mouse.
        /// </summary>
        private unsafe void HandleMouseDown(object aSender, MouseEventArgs aArgs)
        {
            Panel lControl = (Panel)aSender;
            if (aArgs.Button != MouseButtons.Left || IsInhibited(lControl) || !mTargets.ContainsKey(lControl))
            {
                return;
            }

            geo.Position_t* lPosition = NativePositionHolder.op_PointerDereference(mPreviousPoint);
            if (!mTargets[lControl].Controller.PositionAt(aArgs.Location, lPosition))
            {
                return;
            }

            mLButtonDown = true;
            mMoving = false;
            CreateNewMarquee(lPosition, lPosition, lControl);
            RaiseSelectionArea(lControl, 0);
        }

        /// <summary>
        /// While the left button is down, the marquee's loose corner follows the mouse.
        /// </summary>
        private unsafe void HandleMouseMove(object aSender, MouseEventArgs aArgs)
        {
            Panel lControl = (Panel)aSender;
            if (!mLButtonDown || !mMarquees.ContainsKey(lControl) || !mTargets.ContainsKey(lControl))
            {
                return;
            }

            geo.Position_t lPosition;
            if (mTargets[lControl].Controller.PositionAt(aArgs.Location, &lPosition))
            {
                mMarquees[lControl].EndPoint = &lPosition;
                UpdateCursor(lControl, mToolCursor);
                RaiseSelectionArea(lControl, 1);
            }
        }

        /// <summary>
        /// The release ends the drag: the marquee's area is the finished selection.
        /// </summary>
        private void HandleMouseUp(object aSender, MouseEventArgs aArgs)
        {
            Panel lControl = (Panel)aSender;
            if (!mLButtonDown || aArgs.Button != MouseButtons.Left)
            {
                return;
            }

            mLButtonDown = false;
            mMoving = false;
            if (mMarquees.ContainsKey(lControl))
            {
                RaiseSelectionArea(lControl, 2);
            }
        }

        /// <summary>
        /// Raises SelectionAreaStarted (0), SelectionAreaChanged (1) or SelectionAreaFinished (2)
        /// with a region made of the panel's marquee box; the handlers copy what they keep.
        /// </summary>
        private unsafe void RaiseSelectionArea(Panel aControl, int aStep)
        {
            byte* lRegion = stackalloc byte[sizeof(geo.Region_t)];
            for (int lIndex = 0; lIndex < sizeof(geo.Region_t); lIndex++)
            {
                lRegion[lIndex] = 0;
            }
            mMarquees[aControl].Box((geo.Box_t*)(lRegion + 24));

            switch (aStep)
            {
                case 0:
                    raise_SelectionAreaStarted((geo.Region_t*)lRegion);
                    break;
                case 1:
                    raise_SelectionAreaChanged((geo.Region_t*)lRegion);
                    break;
                default:
                    raise_SelectionAreaFinished((geo.Region_t*)lRegion);
                    break;
            }
        }
    }
}
