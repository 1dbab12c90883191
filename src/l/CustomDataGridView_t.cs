/*
 * A DataGridView whose key-down override passes every key, Return or any other, straight to the
 * base handler with no extra handling.
 */
namespace l {
	using System.Windows.Forms;

	[System.Reflection.DefaultMember("Item")]
	internal class CustomDataGridView_t : DataGridView {
		public CustomDataGridView_t() {
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			if ((e.KeyCode == System.Windows.Forms.Keys.Return)) {
				base.OnKeyDown(e);
			}
			else {
				base.OnKeyDown(e);
			}
		}
	}
}
