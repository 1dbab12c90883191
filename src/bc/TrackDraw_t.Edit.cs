namespace bc
{
    /// <summary>
    /// The drawing of a new track: Start stores a track through the first drawn points and follows
    /// the active track's events until Finish; AddPoints adds the next drawn points to it.
    /// </summary>
    internal partial class TrackDraw_t
    {
        /// <summary>
        /// Set while this tool itself changes the track, whose update must not abandon the drawing.
        /// </summary>
        private bool mEditing;

        public virtual void Initialize(FeatureInsertTool_t aTool)
        {
            mTool = aTool as FeatureDrawTool_t;
        }

        public virtual unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            mEditing = true;
            try
            {
                if (!Module1.CreateTrackFromPolyline(aPolyline))
                {
                    return false;
                }
            }
            finally
            {
                mEditing = false;
            }
            // Finish removes these three again
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange += this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += this.TrackUpdated;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted += this.TrackDeleted;
            return true;
        }

        public virtual unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
        {
            mEditing = true;
            try
            {
                return Module1.AppendPolylineToActiveTrack(aPolyline);
            }
            finally
            {
                mEditing = false;
            }
        }

        /// <summary>
        /// Another active track, or a change made elsewhere or a delete of the track being drawn,
        /// abandons the drawing.
        /// </summary>
        private void TrackChanged()
        {
            mTool?.AbortDrawing();
        }

        private void TrackUpdated()
        {
            if (!mEditing) mTool?.AbortDrawing();
        }

        private void TrackDeleted()
        {
            mTool?.AbortDrawing();
        }
    }
}
