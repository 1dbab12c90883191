/*
 * The track variant of the move-point feature. It offers no drag image and sends line lookup and
 * point moves to the active track through Module1. The target argument is ignored in every method.
 */
using System;
using geo;
using gdi;

namespace bc
{
    internal class TrackMovePoint_t : FeatureMovePointIntf_t, IDisposable
    {
        public TrackMovePoint_t()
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

        public virtual unsafe DibSection_t* DragImage(geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            // With no drag image, the method always returns null.
            gdi.DibSection_t* result = null;
            return result;
        }

        public virtual unsafe Globals.MoveLineResult* MoveLine(Globals.MoveLineResult* aResult, geo.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
        {
            // Returns whatever FindActiveTrackMoveLine returns for aResult and aPosition.
            return Module1.FindActiveTrackMoveLine(aResult, aPosition);
        }

        public virtual unsafe void MovePoint(geo.Position_t* aOldPosition, geo.Position_t* aNewPosition, Tool_t.ToolTarget_t aTarget)
        {
            // Moves the point at aOldPosition of the active track to aNewPosition. aTarget plays
            // no part.
            Module1.MoveActiveTrackPoint(aOldPosition, aNewPosition);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
