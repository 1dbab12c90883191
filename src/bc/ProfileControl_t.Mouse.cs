using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The making of a profile control, the pointer over it and the selection window of the
    /// scroll bar. The selection runs from mScrollerLeftEnd to mScrollerRightEnd in the scroll
    /// bar's units, counted from the left of the scrollable area (its x, a float at +0).
    /// </summary>
    internal abstract partial class ProfileControl_t
    {
        /// <summary>The pixels either side of a selection end that grab it.</summary>
        private const int mcDraggableArea = 3;

        protected unsafe ProfileControl_t()
        {
            mcBlack = new Native.NativeColorHandle(NewColor(0xFF000000u));
            mcWhite = new Native.NativeColorHandle(NewColor(0xFFFFFFFFu));
            mProfilePlot = new Native.ProfilePlotHandle();
            gdi.Rect_t* lArea = (gdi.Rect_t*)Module1.NewZeroedBlock((uint)sizeof(gdi.Rect_t));
            mScrollableArea = new Native.NativeRectHandle(lArea);
            mScrollBarDefaultHeight = SystemInformation.HorizontalScrollBarHeight;
            mDraggableArea = mcDraggableArea;
        }

        internal static unsafe gdi.Color_t* NewColor(uint aArgb)
        {
            gdi.Color_t* lColor = (gdi.Color_t*)Module1.@new((uint)sizeof(gdi.Color_t));
            *(uint*)lColor = aArgb;
            return lColor;
        }

        /// <summary>
        /// The background is not erased before (OnPaintBackground): the plot's area is cleared
        /// to white here, then the view draws through a renderer over the paint's Graphics: its
        /// profile across the client area, the black border of the graph around it, and what else
        /// the view shows (RenderOther).
        /// </summary>
        protected override unsafe void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(System.Drawing.Color.White);
            gdi.RenderIntf_t* lRender = Module1.CreateGraphicsRender(e.Graphics);
            try
            {
                gdi.Rect_t lRect;
                Module1.InitRect(&lRect, 0f, 0f, ClientSize.Width - 1f, ClientSize.Height - 1f);
                RenderProfile(&lRect, lRender);
                RenderGraphBorder(lRender, &lRect, mcBlack.op_MemberSelection());
                RenderOther(lRender);
            }
            finally
            {
                Module1.DestroyGraphicsRender(lRender);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// A click puts the keys on the profile.
        /// </summary>
        protected virtual void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Over the plot the pointer is the plain arrow (the views show the grab cursor over a
        /// selection end).
        /// </summary>
        protected virtual void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// While a selection end is dragged, moves it to aX (control pixels), within the scroll
        /// bar's range and not past the other end, and sets the scroll bar to the new window.
        /// </summary>
        protected unsafe void UpdateScrollBar(int aX)
        {
            if (mHScrollBar == null || (!mIsDraggingLeftSelection && !mIsDraggingRightSelection))
            {
                return;
            }
            int lX = aX - (int)(*(float*)mScrollableArea.op_MemberSelection());
            if (mIsDraggingLeftSelection)
            {
                mScrollerLeftEnd = Math.Max(mHScrollBar.Minimum, Math.Min(lX, mScrollerRightEnd));
            }
            else
            {
                mScrollerRightEnd = Math.Min(mHScrollBar.Maximum, Math.Max(lX, mScrollerLeftEnd));
            }
            mScrollerWidth = mScrollerRightEnd - mScrollerLeftEnd;
            mHScrollBar.LargeChange = Math.Max(1, mScrollerWidth);
            mHScrollBar.Value = mScrollerLeftEnd;
            Invalidate();
        }

        /// <summary>
        /// The selection window follows the scroll bar: its left end is the bar's value, its width
        /// stays.
        /// </summary>
        protected void ReadScrollBarPosition()
        {
            mScrollerLeftEnd = mHScrollBar.Value;
            mScrollerRightEnd = mScrollerLeftEnd + mScrollerWidth;
        }
    }
}
