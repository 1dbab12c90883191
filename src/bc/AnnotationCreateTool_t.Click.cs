using System.Windows.Forms;

namespace bc
{
    internal partial class AnnotationCreateTool_t
    {
        /// <summary>
        /// A left click that does not pan creates an annotation where it landed.
        /// </summary>
        private void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Panel lPanel = (Panel)sender;
            if (e.Button == MouseButtons.Left && !IsInhibited(lPanel))
            {
                CreateAnnotation(lPanel, e);
            }
        }

        /// <summary>
        /// Creates an annotation at the position under the mouse in the view.
        /// </summary>
        private unsafe void CreateAnnotation(Panel aControl, MouseEventArgs aMouseEvent)
        {
            geo.Position_t lPosition;
            if (mTargets.ContainsKey(aControl) && mTargets[aControl].Controller.PositionAt(aMouseEvent.Location, &lPosition))
            {
                Module1.CreateAnnotationAt(&lPosition);
            }
        }
    }
}
