using System;
using System.Linq;
using System.Management;
using Native;
using gdx;
using mat;

namespace bc
{
	/// <summary>
	/// This device monitors the computer for inserted devices, waits for one of
	/// the Dorleren GPSes to be inserted, and attempts to load the latest waypoints
	/// and route from the device.
	/// </summary>
	partial class RemovableMedia_t : DataDevice_t
	{
		private string mVolumePrefix;
		private bool mInvalidDorlerenDeviceXML;
		private readonly Native.NativeObserverHandle mDeviceObserver;

		private readonly Native.NativeSyncHandle mTransferAlgorithm;
		private readonly Native.NativeBcdHandle mReceivingUserData;
		private readonly Native.NativeBcdHandle mSendingUserData;

		private readonly Native.NativeAytHandle mFilesToIgnore;

		private string mPathToCleanup;
		private string mSendLocation;

		public bool InvalidDorlerenDeviceXML
		{
			get
			{
				bool aInvalidDorlerenDeviceXML = mInvalidDorlerenDeviceXML;
				return (aInvalidDorlerenDeviceXML);
			}
		}

		public override bool CanDeleteData
		{
			get
			{
				bool aSupportsUserDataSync = SupportsUserDataSync;
				return (aSupportsUserDataSync);
			}
		}

		public override bool CanEditData
		{
			get
			{
				bool aSupportsUserDataSync = SupportsUserDataSync;
				return (aSupportsUserDataSync);
			}
		}

		/// <summary>
		/// Sync support is reported for every mounted drive, whatever its kind. CanDeleteData and
		/// CanEditData both return this value, so changing it changes both.
		/// </summary>
		public override bool SupportsUserDataSync
		{
			get
			{
				/* Mounted drive devices may be SD cards or thumb sticks which also support */
				/* the send/receive algorithm. */
				/* We report sync support for ALL devices. */
				bool aResult = true;

				return (aResult);
			}
		}

		public override bool HasVolumePrefix
		{
			get
			{
				bool aHasVolumePrefix = true;

				return (aHasVolumePrefix);
			}
		}

		public override string VolumePrefix
		{
			get
			{
				string aVolumePrefix = mVolumePrefix;

				return (aVolumePrefix);
			}
		}

		/// <summary>
		/// The success and error paths both run FinishedReceivingImpl before the base notification,
		/// so receive cleanup happens either way.
		/// </summary>
		public override void FinishedReceiving()
		{
			FinishedReceivingImpl();
			base.FinishedReceiving();
		}

		public override void FinishedReceivingWithError()
		{
			FinishedReceivingImpl();
			base.FinishedReceivingWithError();
		}

		/// <summary>
		/// The outgoing data is reset on both success and error, before the base class is told the
		/// send is over.
		/// </summary>
		public override void FinishedSending()
		{
			mSendingUserData.Reset();
			base.FinishedSending();
		}

		public override void FinishedSendingWithError()
		{
			mSendingUserData.Reset();
			base.FinishedSendingWithError();
		}

		public override DeviceType_t DeviceType()
		{
			DeviceType_t aDeviceType = gdx.DeviceType_t.RemoveableStorage;
			return (aDeviceType);
		}

		/// <summary>
		/// Attempt to receive data from the device
		/// </summary>
		public unsafe override void ReceiveData()
		{
			PrepareSyncReception();

			// With nothing to receive, FinishedReceiving is called directly so the usual
			// completion path still runs.
			if (Module1.IsVectorEmpty(mReceivingUserData.op_MemberSelection()))
			{
				/* Nothing to transfer */
				FinishedReceiving();
			}
			else
			{
				/* Ask the appropriate tranfer algorithm to receive the data from this device */
				XferDirection_t aDirection = gdx.XferDirection_t.XferIn;
				bool aTransferViaSend = false;
				Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), Native.NativeBcdHandle.op_PointerDereference(mReceivingUserData), aDirection, aTransferViaSend);
			}
		}

		/// <summary>
		/// Attempt to send data to the device
		/// </summary>
		public unsafe override void SendData()
		{
			PrepareSyncSending();

			if (Module1.IsVectorEmpty(mSendingUserData.op_MemberSelection()))
			{
				/* Nothing to transfer */
				FinishedSending();
			}
			else
			{
				// Outbound transfers pass true as the last StartTransfer argument; the receive
				// path passes false.
				bool aWriteUserFile = true;

				/* Ask the appropriate tranfer algorithm to send the data to this device */
				Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), Native.NativeBcdHandle.op_PointerDereference(mSendingUserData), gdx.XferDirection_t.XferOut, aWriteUserFile);
			}
		}

		public override string SendLocation()
		{
			string sendLocation = mSendLocation;

			return (sendLocation);
		}

		protected unsafe override GpsDataTransfer_t* TransferAlgorithm()
		{
			GpsDataTransfer_t* aTransferAlgorithm = (GpsDataTransfer_t*)mTransferAlgorithm.op_MemberSelection();
			return (aTransferAlgorithm);
		}

		/// <summary>
		/// Each disposal sits in its own finally, so one that throws does not stop the rest.
		/// ReleaseDevice runs first, then base.Dispose, then the handles in reverse order of
		/// declaration. The finalizer path disposes none of the handles.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					try
					{
						ReleaseDevice();
					}
					finally
					{
						base.Dispose(true);
					}
				}
				finally
				{
					try
					{
						((IDisposable)mFilesToIgnore).Dispose();
					}
					finally
					{
						try
						{
							((IDisposable)mSendingUserData).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable)mReceivingUserData).Dispose();
							}
							finally
							{
								try
								{
									((IDisposable)mTransferAlgorithm).Dispose();
								}
								finally
								{
									try
									{
										((IDisposable)mDeviceObserver).Dispose();
									}
									finally
									{
									}
								}
							}
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
