/*
 * A tool that hooks no handlers on a panel and only sets the arrow cursor, so panels under it
 * receive no input handling from this tool.
 */
using System.Windows.Forms;

namespace bh
{
    class NoneTool_t : bc.Tool_t
    {
        public NoneTool_t()
        {
        }

        protected override void RegisterHandlers(Panel aControl)
        {
        }

        protected override void UnregisterHandlers(Panel aControl)
        {
        }

        protected override void SetCursor(Panel aControl)
        {
            aControl.Cursor = Cursors.Arrow;
        }
    }
}
