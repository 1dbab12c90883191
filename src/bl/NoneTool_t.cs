/*
 * A tool that attaches no handlers to its panel, removes none, and only sets the panel's cursor to
 * the standard arrow.
 */
namespace bl {
	using System.Windows.Forms;

	internal class NoneTool_t : bc.Tool_t {
		public NoneTool_t() {
		}
		protected override void RegisterHandlers(Panel aControl) {
		}
		protected override void UnregisterHandlers(Panel aControl) {
		}
		protected override void SetCursor(Panel aControl) {
			aControl.Cursor = Cursors.Arrow;
		}
	}
}
