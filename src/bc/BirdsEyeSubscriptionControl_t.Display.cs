using System;
using System.Windows.Forms;

namespace bc {
internal partial class BirdsEyeSubscriptionControl_t
{
	/// <summary>
	/// The unlocked layout lists the units the overlay is unlocked for (by the connected device's
	/// name where one has that unit id); with none, the locked layout with its Verify button shows.
	/// </summary>
	private unsafe void Display()
	{
		mDeviceList.BeginUpdate();
		mDeviceList.Items.Clear();
		foreach (uint lUnitId in Module1.GetJnxOverlayUnlockedUnits(mOverlay.Id))
		{
			string lName = lUnitId.ToString();
			foreach (Device_t lDevice in Module1.GetDeviceManager().Devices)
			{
				if (lDevice.HasUnitId && lDevice.UnitId() == lUnitId)
				{
					lName = lDevice.ShortName;
					break;
				}
			}
			ListViewItem lItem = new ListViewItem(lName);
			lItem.SubItems.Add(Module1.GetResManager2().GetString("--"));
			mDeviceList.Items.Add(lItem);
		}
		mDeviceList.EndUpdate();

		bool lUnlocked = mDeviceList.Items.Count > 0;
		mUnlockedLayout.Visible = lUnlocked;
		mLockedLayout.Visible = !lUnlocked;
		mVerifyButton.Enabled = CanAttemptVerify();
	}

	/// <summary>
	/// Asks the unlock service about the overlay for every connected device that takes BirdsEye
	/// imagery, then shows the result.
	/// </summary>
	private unsafe void HandleVerifyClick(object sender, EventArgs e)
	{
		foreach (Device_t lDevice in Module1.GetDeviceManager().Devices)
		{
			if (lDevice.HasUnitId && Module1.GetUserDataEditor().CanSendJnxToDevice(lDevice))
			{
				Module1.VerifyJnxOverlayUnlock(mOverlay.Id, lDevice.UnitId());
			}
		}
		Display();
	}
}
}
