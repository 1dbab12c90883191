namespace bc {
	using System;
	using System.Windows.Forms;

	internal partial class DeviceSelectionDialog_t {
		/// <summary>
		/// Carries out what the dialog was opened for with the chosen device: sends the selected
		/// group or the selected data to it, or receives from it into the selected group; then
		/// closes with OK.
		/// </summary>
		private void HandleOkClicked(Object sender, EventArgs e) {
			ListViewItem lItem = mSelectLocationList.SelectedItem();
			DisplayGroup_t lTarget = (lItem != null) ? lItem.Tag as DisplayGroup_t : null;
			if (lTarget == null) {
				return;
			}
			switch (mMode) {
				case Mode_t.eSendGroupTo:
					Module1.UserDataEditor_SendGroupToDevice(Module1.GetSelection().SelectedDisplayGroup(), lTarget);
					break;
				case Mode_t.eSendDataTo:
					Module1.GetUserDataEditor().SendSelectionToGroup(lTarget);
					break;
				case Mode_t.eRecieveFrom:
					Module1.UserDataEditor_ReceiveFromDevice(lTarget, Module1.GetSelection().SelectedDisplayGroup());
					break;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
