using System;
using System.Windows.Forms;
using bw;

namespace bc
{
    internal abstract partial class ProfileControl_t : Control
    {
        protected readonly Native.NativeColorHandle mcBlack;
        protected readonly Native.NativeColorHandle mcWhite;
        protected readonly Native.ProfilePlotHandle mProfilePlot;
        protected ProfileContainer_t mProfileContainer;

        protected HScrollBar mHScrollBar;
        protected int mScrollBarDefaultHeight;
        protected readonly Native.NativeRectHandle mScrollableArea;
        protected int mScrollerLeftEnd;
        protected int mScrollerRightEnd;
        protected int mScrollerWidth;
        protected int mDraggableArea;
        protected bool mIsDraggingLeftSelection;
        protected bool mIsDraggingRightSelection;
        
        public abstract unsafe void SetProfile(NativeStd.PointerList* aRoutes);
        public abstract unsafe void SetProfile(NativeStd.PointerVector3* aTracks);
        public abstract unsafe void SetProfile(NativeStd.NativeString* aTrackName, gdb.Track_t* aTrack);
        public abstract unsafe void SetProfile(NativeStd.NativeString* aRouteName, gdb.Route_t* aRoute);
        protected abstract unsafe void RenderGraphBorder(gdi.RenderIntf_t* aRender, gdi.Rect_t* aDataRect, gdi.Color_t* aBorderColor);
        protected abstract unsafe void RenderProfile(gdi.Rect_t* aPlotRect, gdi.RenderIntf_t* aRender);
        protected abstract void HandleResize(object sender, EventArgs e);
        protected abstract void HandleScrollBarMouseCaptureChanged(object sender, EventArgs e);
        protected abstract void HandleScrollBarScroll(object sender, ScrollEventArgs e);        

        public virtual void Init(ProfileContainer_t aProfileContainer, HScrollBar aHScrollBar)
        {
            mProfileContainer = aProfileContainer;

            mHScrollBar = aHScrollBar;

            SuspendLayout();
            // 
            // ProfileControl_t
            // 
            DoubleBuffered = true;

            MouseClick += new MouseEventHandler(HandleMouseClick);
            MouseUp += new MouseEventHandler(HandleMouseUp);
            MouseDown += new MouseEventHandler(HandleMouseDown);
            MouseMove += new MouseEventHandler(HandleMouseMove);
            Resize += new EventHandler(HandleResize);

            mHScrollBar.MouseCaptureChanged += new EventHandler(HandleScrollBarMouseCaptureChanged);
            mHScrollBar.Scroll += new ScrollEventHandler(HandleScrollBarScroll);
            ResumeLayout(false);
        }

        public void ResetProfile()
        {
            mProfilePlot.Reset();
        }

        public virtual void ZoomSelection()
        {
        }
        
        public unsafe NativeStd.YSeriesVector* YSeriesInfos()
        {
            NativeStd.YSeriesVector* ySeries = plt.Module1.GetYSeriesVector(mProfilePlot.op_MemberSelection());            
            return ySeries;
        }

        public unsafe void SelectYSeries1(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            Module1.SetYSeriesType1(mProfilePlot.op_MemberSelection(), aYSeriesType);
            Invalidate();
        }

        public unsafe void SelectYSeries2(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            Module1.SetYSeriesType2(mProfilePlot.op_MemberSelection(), aYSeriesType);
            Invalidate();
        }

        public unsafe ProfilePlotBase_t.YSeriesType_t YSeries1Type()
        {
            ProfilePlotBase_t.YSeriesType_t yType = Module1.GetYSeriesType1(mProfilePlot.op_MemberSelection());
            return yType;
        }

        public unsafe ProfilePlotBase_t.YSeriesType_t YSeries2Type()
        {
            ProfilePlotBase_t.YSeriesType_t yType = Module1.GetYSeriesType2(mProfilePlot.op_MemberSelection());
            return yType;
        }

        public unsafe NativeStd.DataSeriesVector* DataSeriesInfos()
        {
            NativeStd.DataSeriesVector* dataSeries = Module1.GetDataSeriesVector(mProfilePlot.op_MemberSelection());
            return dataSeries;
        }

        private void ReleaseHandles()
        {
            mProfilePlot.Reset();
            mScrollableArea.Reset();
            mcBlack.Reset();
            mcWhite.Reset();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        // Override to allow render-specific content.
        protected virtual unsafe void RenderOther(gdi.RenderIntf_t* aRender)
        {
        }

        protected virtual void HandleMouseUp(object sender, MouseEventArgs e)
        {
        }

        protected virtual void HandleMouseDown(object sender, MouseEventArgs e)
        {
        }

        protected unsafe bool IsMouseOverLeftSelection(int aX)
        {
            unchecked
            {
                int x = aX -
                    ((int)(*(float*)mScrollableArea.op_MemberSelection()));
                bool isOver = (
                    ((mScrollerLeftEnd - mDraggableArea) <= x) &&
                    (x <= (mScrollerLeftEnd + mDraggableArea)));
                return isOver;
            }
        }

        protected unsafe bool IsMouseOverRightSelection(int aX)
        {
            unchecked
            {
                int x = aX -
                    ((int)(*(float*)mScrollableArea.op_MemberSelection()));
                bool isOver = (
                    ((mScrollerRightEnd - mDraggableArea) <= x) &&
                    (x <= (mScrollerRightEnd + mDraggableArea)));
                return isOver;
            }
        }

        // Resize the scroll bar area.
        // 16 pixels is the minimum width.
        protected unsafe void ResizeScrollBar()
        {
            unchecked
            {
                int MinimumScrollbarWidth = 16;
                if (mScrollerWidth < MinimumScrollbarWidth)
                {
                    int position;
                    if (mIsDraggingLeftSelection)
                    {
                        position = ((int)(*(float*)mScrollableArea.op_MemberSelection())) +
                            mScrollerRightEnd - MinimumScrollbarWidth;
                    }
                    else
                    {
                        position = ((int)(*(float*)mScrollableArea.op_MemberSelection())) +
                            mScrollerLeftEnd + MinimumScrollbarWidth;
                    }
                    UpdateScrollBar(position);
                }

                if (mScrollerWidth < MinimumScrollbarWidth)
                {
                    mScrollerWidth = MinimumScrollbarWidth;
                    mHScrollBar.LargeChange = mScrollerWidth;
                    if (mScrollerLeftEnd == mHScrollBar.Minimum)
                    {
                        mScrollerRightEnd = mScrollerLeftEnd + mScrollerWidth;
                    }
                    else
                    {
                        if (mScrollerRightEnd == mHScrollBar.Maximum)
                        {
                            mScrollerLeftEnd = mHScrollBar.Maximum - mScrollerWidth;
                            mHScrollBar.Value = mScrollerLeftEnd;
                        }
                    }
                    Refresh();
                }
                mIsDraggingLeftSelection = false;
                mIsDraggingRightSelection = false;
            }
        }
        
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseHandles();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mScrollableArea.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mProfilePlot.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mcWhite.Dispose();
                                }
                                finally
                                {
                                    mcBlack.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
