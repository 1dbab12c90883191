namespace bc
{
    /// <summary>
    /// The divide of the active track: the divide tool shows where a click would cut the track and
    /// a click cuts it there.
    /// </summary>
    internal partial class TrackDivide_t
    {
        public virtual unsafe Globals.DivisionLineResult* DivisionLine(Globals.DivisionLineResult* aResult, geo.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget)
        {
            return Module1.FindActiveTrackDivisionLine(aResult, aSearchPosition);
        }

        public virtual unsafe void Divide(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            Module1.DivideActiveTrackAt(aPosition);
        }

        /// <summary>
        /// A change of the active track drops the division line the tool shows.
        /// </summary>
        private void TrackChanged()
        {
            if (mTool != null)
            {
                mTool.FeatureChanged();
            }
        }
    }
}
