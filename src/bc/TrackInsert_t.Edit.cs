namespace bc;

/// <summary>
/// The insert of drawn points into the active track, after the point of the leg nearest to where
/// the drawing starts (mInsertPointIndex).
/// </summary>
internal partial class TrackInsert_t
{
    /// <summary>
    /// Set while this tool itself changes the track, whose update must not abandon the drawing.
    /// </summary>
    private bool mEditing;

    /// <summary>
    /// The insert line is destroyed here (as TrackDraw_t does); the drawing can start where a leg
    /// of the active track is near.
    /// </summary>
    public virtual unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
    {
        Module1.DestroyPolyline(aInsertLine);
        return Module1.FindActiveTrackInsertIndex(aSearchPosition) >= 0;
    }

    /// <summary>
    /// Starts inserting at the leg nearest to the polyline's first point.
    /// </summary>
    public virtual unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
    {
        mInsertPointIndex = Module1.FindActiveTrackInsertIndex(Module1.PolylineFirstPosition(aPolyline));
        if (mInsertPointIndex < 0)
        {
            return false;
        }
        // the drawing is added with AddPoints (its first point is where the drawing started)
        return true;
    }

    /// <summary>
    /// Inserts the points after those inserted so far.
    /// </summary>
    public virtual unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget)
    {
        if (mInsertPointIndex < 0)
        {
            return false;
        }
        mEditing = true;
        try
        {
            if (!Module1.InsertPolylineIntoActiveTrack(mInsertPointIndex, aPolyline))
            {
                return false;
            }
        }
        finally
        {
            mEditing = false;
        }
        mInsertPointIndex += (int)Module1.GetPolylinePointCount(aPolyline);
        return true;
    }

    /// <summary>
    /// Another active track, or a change or delete of this one, abandons the drawing in progress.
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
