using System;

namespace bc
{
    /// <summary>
    /// The whole profile under the zoomed one: the plot of the selected routes or tracks (made by
    /// the plot library), and over it the selection window that the upper view shows zoomed.
    /// </summary>
    internal partial class ProfileLowerView_t
    {
        public override unsafe void SetProfile(NativeStd.PointerList* aRoutes)
        {
            mProfilePlot.Reset(Module1.CreateRoutesProfilePlot(aRoutes));
            Invalidate();
        }

        public override unsafe void SetProfile(NativeStd.PointerVector3* aTracks)
        {
            mProfilePlot.Reset(Module1.CreateTracksProfilePlot(aTracks));
            Invalidate();
        }

        public override unsafe void SetProfile(NativeStd.NativeString* aTrackName, gdb.Track_t* aTrack)
        {
            mProfilePlot.Reset(Module1.CreateTrackProfilePlot(aTrackName, aTrack));
            Invalidate();
        }

        public override unsafe void SetProfile(NativeStd.NativeString* aRouteName, gdb.Route_t* aRoute)
        {
            mProfilePlot.Reset(Module1.CreateRouteProfilePlot(aRouteName, aRoute));
            Invalidate();
        }

        protected override unsafe void RenderGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor)
        {
            Module1.RenderProfileGraphBorder(aRender, aDataRect, aBorderColor);
        }

        protected override unsafe void RenderProfile(gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender)
        {
            if (mProfilePlot.Get() != null)
            {
                Module1.RenderProfilePlot(mProfilePlot.op_MemberSelection(), aPlotRect, aRender);
            }
        }

        /// <summary>
        /// The scrollable area is the whole client area (x, y, width, height as floats at +0, +4,
        /// +8, +12); the scroll bar counts its pixels.
        /// </summary>
        protected override unsafe void HandleResize(object sender, EventArgs e)
        {
            float* lArea = (float*)mScrollableArea.op_MemberSelection();
            lArea[0] = 0f;
            lArea[1] = 0f;
            lArea[2] = ClientSize.Width;
            lArea[3] = ClientSize.Height;
            if (mHScrollBar != null)
            {
                mHScrollBar.Maximum = Math.Max(mHScrollBar.Minimum, ClientSize.Width);
            }
            Invalidate();
        }

        /// <summary>
        /// The selection window over the whole profile.
        /// </summary>
        private unsafe void RenderSelection(gdi.RenderIntf_t* aRender)
        {
            Module1.RenderProfileSelection(aRender, mScrollableArea.op_MemberSelection(), mScrollerLeftEnd, mScrollerRightEnd);
        }
    }
}
