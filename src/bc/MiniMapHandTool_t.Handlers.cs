using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    /// <summary>
    /// The minimap's hand: dragging with the left button moves the map the minimap shows, the
    /// wheel zooms it about the pointer.
    /// </summary>
    partial class MiniMapHandTool_t
    {
        public MiniMapHandTool_t()
        {
            mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
            mClosedCursor = Module1.GetCursorFactory().HandToolClosed();
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            if (!this.IsSelected())
            {
                return;
            }
            if (e.Button == MouseButtons.Left && mLButtonDown)
            {
                mLButtonDown = false;
                ((Panel)sender).Cursor = mOpenCursor;
            }
        }

        /// <summary>
        /// One zoom step per wheel notch: forward zooms in, backward zooms out.
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            if (!this.IsSelected() || e.Delta == 0)
            {
                return;
            }
            ToolTarget_t lTarget = this.mTargets[(Panel)sender];
            if (e.Delta > 0)
            {
                lTarget.Controller.ZoomIn(e.Location);
            }
            else
            {
                lTarget.Controller.ZoomOut(e.Location);
            }
        }

        /// <summary>
        /// The map's centre moves against the drag by the pixels the pointer moved since the last
        /// point.
        /// </summary>
        private void SetNewCenter(Point aPoint, ToolTarget_t aTarget)
        {
            aTarget.Controller.Pan(mLastHandPoint.X - aPoint.X, mLastHandPoint.Y - aPoint.Y);
            mLastHandPoint = aPoint;
        }
    }
}
