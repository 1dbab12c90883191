namespace bc
{
    /// <summary>
    /// What bc.ProfileController_t asks of both profile controls: whether a profile is plotted,
    /// scrolling back to the start, and the marker of the track animator along the profile.
    /// </summary>
    internal abstract partial class ProfileControl_t
    {
        /// <summary>
        /// The animator's distance along the profile, or a negative value while there is no
        /// animator marker.
        /// </summary>
        protected double mAnimatorDistance = -1.0;

        /// <summary>
        /// True when no profile is plotted: the plot holds no data series (the series vector's
        /// begin and end, at +12 and +16, are equal).
        /// </summary>
        public unsafe bool Empty()
        {
            if (mProfilePlot.op_MemberSelection() == null)
            {
                return true;
            }
            NativeStd.DataSeriesVector* lSeries = DataSeriesInfos();
            return lSeries == null || *(int*)((byte*)lSeries + 12) == *(int*)((byte*)lSeries + 16);
        }

        /// <summary>
        /// Scrolls the profile back to its start (done before zooming in).
        /// </summary>
        public void ClearScrollBarPosition()
        {
            if (mHScrollBar == null)
            {
                return;
            }
            mHScrollBar.Value = mHScrollBar.Minimum;
            mScrollerLeftEnd = mHScrollBar.Minimum;
            mScrollerRightEnd = mScrollerLeftEnd + mScrollerWidth;
            Invalidate();
        }

        /// <summary>
        /// The animation ended: its marker goes.
        /// </summary>
        public void AnimatorCleared()
        {
            mAnimatorDistance = -1.0;
            Invalidate();
        }

        /// <summary>
        /// The animation moved on: its marker moves to aCurrentDistance along the profile.
        /// </summary>
        public void AnimatorDistanceUpdated(double aCurrentDistance)
        {
            mAnimatorDistance = aCurrentDistance;
            Invalidate();
        }
    }
}
