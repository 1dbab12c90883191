/*
 * The track variant of the divide feature. Initialize stores the tool, Select hooks TrackChanged
 * to three active-track events, and Deselect unhooks it from the same three events.
 */
using System;

namespace bc
{
    internal partial class TrackDivide_t : FeatureDivideIntf_t, IDisposable
    {
        public TrackDivide_t()
        {
        }

        private void Destruct()
        {
        }

        public virtual void Initialize(FeatureDivideTool_t aTool)
        {
            this.mTool = aTool;
        }

        public virtual void Select()
        {
            // Each Select adds the handler again, so calling Select twice without a Deselect makes
            // TrackChanged run twice per event. Pair every Select with exactly one Deselect.
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange += this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted += this.TrackChanged;
        }

        public virtual void Deselect()
        {
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange -= this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted -= this.TrackChanged;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Destruct is empty, so disposing releases nothing and leaves any event
                // subscriptions in place.
                this.Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private FeatureDivideTool_t mTool;
    }
}
