/*
 * Managed wrapper that forwards anchoring, point adding and activation to a native sonar rubber
 * band held in a NativeResource. For each Module1 call it casts the held annotated object to the
 * base rubber-band pointer type. Dispose(true) runs Destroy and then releases the native object,
 * even if Destroy throws.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal partial class AnnotatedSonarRubberBand_t : Native.SonarRubberBandIntf_t, IDisposable
    {
        private Control mControl;

        private System.Drawing.Point mLastMousePosition;

        private bool mTrackMouseMovement;

        /// <summary>
        /// Owns the native object, and every forwarding method reads the pointer through
        /// op_MemberSelection; after Dispose the held pointer is null, and that null is what a
        /// later call would pass.
        /// </summary>
        private readonly Native.NativeResource mImpl;

        public virtual unsafe void AnchorEnd(snr.SonarPoint_t* aPoint)
        {
            Module1.SonarRubberBandAnchorEnd((snr.SonarRubberBand_t*)mImpl.op_MemberSelection(), aPoint);
        }

        public virtual unsafe void AddSonarPoint(snr.SonarPoint_t* aPoint)
        {
            Module1.SonarRubberBandAddSonarPoint((snr.SonarRubberBand_t*)mImpl.op_MemberSelection(), aPoint);
        }

        public virtual unsafe void AddSonarPoints(NativeStd.ItemVector* aPoints)
        {
            Module1.SonarRubberBandAddSonarPoints((snr.SonarRubberBand_t*)mImpl.op_MemberSelection(), aPoints);
        }

        public virtual unsafe void Active(bool aActive)
        {
            Module1.SonarRubberBandActive((snr.SonarRubberBand_t*)mImpl.op_MemberSelection(), aActive);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    mImpl.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
