/*
 * The track variant of the erase feature. Initialize stores the tool, Select hooks TrackChanged to
 * three active-track events, and Deselect removes it from them.
 */
using System;

namespace bc
{
    internal partial class TrackErase_t : FeatureEraseIntf_t, IDisposable
    {
        public TrackErase_t()
        {
        }

        private void Destruct()
        {
        }

        public virtual void Initialize(FeatureEraseTool_t aTool)
        {
            this.mTool = aTool;
        }

        public virtual void Select()
        {
            // Calling Select twice without a Deselect adds the handler twice, so TrackChanged then
            // runs twice per event.
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange += this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated += this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted += this.TrackChanged;
        }

        public virtual void Deselect()
        {
            // Deselect removes only one subscription per event, so it must be matched one for one
            // with Select.
            Module1.GetActiveDataInstance().Events().BeforeActiveTrackChange -= this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackUpdated -= this.TrackChanged;
            Module1.GetActiveDataInstance().Events().ActiveTrackDeleted -= this.TrackChanged;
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
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private FeatureEraseTool_t mTool;
    }
}
