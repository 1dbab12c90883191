/*
 * Holds the panel and the mouse event of a right click together in two public fields.
 */
using System.Windows.Forms;
using geo;

namespace bh
{
    class RightClickData_t
    {
        public Panel mControl;

        public MouseEventArgs mMouseEvent;
    }
}
