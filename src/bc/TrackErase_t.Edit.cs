namespace bc
{
    /// <summary>
    /// The erase of a part of the active track between two positions dragged by the erase tool.
    /// </summary>
    internal partial class TrackErase_t
    {
        public virtual unsafe Globals.EraseSegmentResult* EraseSegment(Globals.EraseSegmentResult* aResult, geo.Position_t* aStartSearchPosition, geo.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget)
        {
            return Module1.FindActiveTrackEraseSegment(aResult, aStartSearchPosition, aStopSearchPosition);
        }

        public virtual unsafe void Erase(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget)
        {
            Module1.EraseActiveTrackSegment(aStartPosition, aStopPosition);
        }

        /// <summary>
        /// A change of the active track drops the segment the tool shows.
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
