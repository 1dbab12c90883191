using System;

namespace bc
{
	/// <summary>
	/// The preparation and the end of a receive, and the release of the device.
	/// </summary>
	partial class RemovableMedia_t
	{
		/// <summary>
		/// The receive set is made anew for each receive: an empty set (a vector of 40-byte file
		/// entries, first and last at +12 and +16) for the transfer algorithm to fill with the
		/// volume's user data files; Reset releases the set of the previous receive.
		/// </summary>
		private unsafe void PrepareSyncReception()
		{
			NativeStd.NativeRecord* lData = (NativeStd.NativeRecord*)Module1.@new((uint)sizeof(NativeStd.NativeRecord));
			*lData = new NativeStd.NativeRecord();
			mReceivingUserData.Reset(lData);
		}

		/// <summary>
		/// Receive cleanup, on success and on error alike: the receive set goes, so the next
		/// receive starts from a new one.
		/// </summary>
		private void FinishedReceivingImpl()
		{
			mReceivingUserData.Reset();
		}

		/// <summary>
		/// The device goes away: no transfer is left waiting on it and the observer of its user
		/// data stops watching.
		/// </summary>
		private void ReleaseDevice()
		{
			mReceivingUserData.Reset();
			mSendingUserData.Reset();
			mDeviceObserver.Reset();
		}
	}
}
