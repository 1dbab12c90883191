/*
 * A plain holder that pairs a panel with a mouse event; both public fields start null.
 */
namespace bl {
	using System.Windows.Forms;

	internal class RightClickData_t {
		public Panel mControl;
		public MouseEventArgs mMouseEvent;
		public RightClickData_t() {
		}
	}
}
