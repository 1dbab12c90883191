/*
 * Lets a feature insert tool insert on tracks. Initialize stores the tool, Select subscribes this
 * object's handlers to the active data instance's track change, update and delete events, and
 * Deselect removes the same three, so the two should be paired while the same data instance is
 * active. Dispose releases resources, then the native track filter.
 */
using System;

namespace bc;

internal partial class TrackInsert_t : FeatureInsertIntf_t, IDisposable
{
    private int mInsertPointIndex;

    /// <summary>
    /// Owned here and disposed only through Dispose(true).
    /// </summary>
    private readonly Native.NativeFilterHandle mTrackFilter;

    private FeatureInsertTool_t mTool;

    private void ReleaseResources()
    {
    }

    public virtual void Initialize(FeatureInsertTool_t aTool)
    {
        mTool = aTool;
    }

    public virtual void Select()
    {
        Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange += TrackChanged;
        Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += TrackUpdated;
        Module1.GetActiveDataInstance().Events().ActiveTrackDeleted += TrackDeleted;
    }

    public virtual void Deselect()
    {
        Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange -= TrackChanged;
        Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= TrackUpdated;
        Module1.GetActiveDataInstance().Events().ActiveTrackDeleted -= TrackDeleted;
    }

    public virtual bool SupportsDragging()
    {
        var result = true;
        return result;
    }

    public virtual void Finish()
    {
    }

    public virtual bool DisplayAnnotatedRubberBand()
    {
        // Follows the application-wide feature setting rather than a per-tool choice.
        var result = Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForTracks();
        return result;
    }

    public virtual bool DisplayPopupList()
    {
        var result = false;
        return result;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The finally block still disposes the track filter if ReleaseResources throws.
            try
            {
                ReleaseResources();
            }
            finally
            {
                ((IDisposable)mTrackFilter).Dispose();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
