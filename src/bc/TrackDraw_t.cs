/*
 * The track variant of the draw feature. It always allows dragging and insertion, never shows a
 * popup list, and leaves the annotated rubber band to the application features setting. Finish
 * unhooks three active-track handlers.
 */
using System;
using geo;
using gdi;

namespace bc
{
    internal partial class TrackDraw_t : FeatureDrawIntf_t, IDisposable
    {
        public TrackDraw_t()
        {
            
        }
        private void Destruct()
        {
        }

        public virtual void Select()
        {
        }

        public virtual void Deselect()
        {
        }

        /// <summary>
        /// Dragging is always supported for tracks.
        /// </summary>
        public virtual bool SupportsDragging()
        {
            bool result = true;
            return result;
        }

        public virtual unsafe bool CanInsert(geo.Position_t* __unnamed000, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t __unnamed002)
        {
            // CanInsert takes ownership of the insert line and destroys it before answering, so
            // the caller must not use aInsertLine afterwards.
            Module1.DestroyPolyline(aInsertLine);
            bool result = true;
            return result;
        }

        public virtual void Finish()
        {
            // Removing a handler that is not subscribed leaves the event unchanged, so calling
            // Finish again has no further effect.
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange -= this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= this.TrackUpdated;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted -= this.TrackDeleted;
        }

        public virtual bool DisplayAnnotatedRubberBand()
        {
            // The answer comes from the application-wide feature setting for tracks, not from this
            // tool.
            bool result = Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForTracks();
            return result;
        }

        public virtual bool DisplayPopupList()
        {
            // Tracks never show a popup list while drawing.
            bool result = false;
            return result;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private FeatureDrawTool_t mTool;
    }
}
