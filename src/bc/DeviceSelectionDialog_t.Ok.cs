namespace bc {
	using System;
	using System.Windows.Forms;

	internal partial class DeviceSelectionDialog_t {
		/// <summary>
		/// Carries out what the dialog was opened for with the chosen group: sends the selected
		/// group or the selected data to it, or receives from it (the chosen group becomes the
		/// selected one, which the receive reads from); then closes with OK.
		/// </summary>
		private void HandleOkClicked(Object sender, EventArgs e) {
			ListViewItem lItem = mSelectLocationList.SelectedItem();
			DisplayGroup_t lTarget = (lItem != null) ? lItem.Tag as DisplayGroup_t : null;
			if (lTarget == null) {
				return;
			}
			switch (mMode) {
				case Mode_t.eSendGroupTo:
					Module1.GetUserDataEditor().SendGroup(Module1.GetSelection().SelectedDisplayGroup(), lTarget);
					break;
				case Mode_t.eSendDataTo:
					Module1.GetUserDataEditor().SendSelectionToGroup(lTarget);
					break;
				case Mode_t.eRecieveFrom:
					Module1.GetSelection().SelectDisplayGroup(lTarget.Id);
					Module1.GetUserDataEditor().ReceiveFromDevice();
					break;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
