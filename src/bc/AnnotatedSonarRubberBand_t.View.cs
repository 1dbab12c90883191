using System;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The making and the end of the rubber band on a sonar view: it starts at the sonar point
    /// it is made at, its loose end follows the mouse over the view until it goes.
    /// </summary>
    internal partial class AnnotatedSonarRubberBand_t
    {
        public unsafe AnnotatedSonarRubberBand_t(Control aControl, snr.SonarPoint_t* aStartPos, int aLineWidth)
        {
            mControl = aControl;
            mImpl = new Native.NativeResource();
            mImpl.Reset((snr.AnnotatedSonarRubberBand_t*)Module1.NewZeroedBlock((uint)sizeof(snr.SonarRubberBand_t)));
            AddSonarPoint(aStartPos);
            Active(true);

            mLastMousePosition = mControl.PointToClient(Control.MousePosition);
            mTrackMouseMovement = true;
            mControl.MouseMove += HandleMouseMove;
        }

        public virtual unsafe NativeStd.ItemVector* SonarPoints()
        {
            return Module1.SonarRubberBandPoints((snr.SonarRubberBand_t*)mImpl.op_MemberSelection());
        }

        /// <summary>
        /// Whether the loose end follows the mouse (it stops once the end is anchored).
        /// </summary>
        public virtual void TrackMouseMovement(bool aTrackMouseMovement)
        {
            mTrackMouseMovement = aTrackMouseMovement;
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (mTrackMouseMovement && e.Location != mLastMousePosition)
            {
                mLastMousePosition = e.Location;
                mControl.Invalidate();
            }
        }

        /// <summary>
        /// Stops following the mouse and takes the band off the view; Dispose then frees it.
        /// </summary>
        private void Destroy()
        {
            mTrackMouseMovement = false;
            if (mControl != null)
            {
                mControl.MouseMove -= HandleMouseMove;
                mControl.Invalidate();
                mControl = null;
            }
            Active(false);
        }
    }
}
