/*
 * Lets the user pan the mini-map by dragging with the left mouse button. The tool hooks move,
 * down, up and wheel handlers onto each target panel. A left press on a selected tool focuses the
 * panel, switches to the closed-hand cursor, records the press point and sets mLButtonDown. While
 * that flag is set, each mouse move recenters that panel's target through SetNewCenter. Handlers
 * do nothing while the tool is not selected.
 */
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    partial class MiniMapHandTool_t : Tool_t
    {
        unsafe private map.GeoScaleIntf_t* mReferenceScale;
        private Cursor mOpenCursor;
        private Cursor mClosedCursor;
        private bool mLButtonDown;
        private Point mLastHandPoint;

        protected override void RegisterHandlers(Panel aControl)
        {
            aControl.MouseMove += new MouseEventHandler(HandleMouseMove);

            aControl.MouseDown += new MouseEventHandler( HandleMouseDown );

            aControl.MouseUp += new MouseEventHandler(HandleMouseUp);

            aControl.MouseWheel += new MouseEventHandler(HandleMouseWheel);
        }

        /// <summary>
        /// A freshly built delegate still removes the earlier one, because delegates compare equal
        /// by target and method, so all four handlers come off.
        /// </summary>
        protected override void UnregisterHandlers(Panel aControl)
        {
            aControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
            aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
            aControl.MouseUp -= new MouseEventHandler(HandleMouseUp);
            aControl.MouseWheel -= new MouseEventHandler(HandleMouseWheel);
        }

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = this.mOpenCursor;
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Panel targetPanel = null;
            Point location;

            if (!this.IsSelected())
            {
                return;
            }

            // Without a left press on this tool, moves only pass over the map and change nothing.
            if ( mLButtonDown )
            {
                targetPanel = (Panel)sender;

                location = e.Location;
                SetNewCenter(location, this.mTargets[targetPanel]);
            }
        }

        // Store the coords for future handling of the MouseMove events from
        // the corresponding control
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            Panel targetPanel = null;
            Point center;

            if (!this.IsSelected())
            {
                return;
            }

            targetPanel = (Panel)sender;

            // Give focus to control if it does not already have it
            targetPanel.Focus();
            
            // Other buttons still give the panel focus, but they start no drag and keep the open
            // cursor.
            if (e.Button == MouseButtons.Left)
            {
                this.mLButtonDown = true;
                targetPanel.Cursor = mClosedCursor;

                center = e.Location;
                // store coords for later use in handling MouseMove events
                this.mLastHandPoint = center;
            }
        }
    }
}
