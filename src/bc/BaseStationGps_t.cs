/*
 * Represents a base station as a device. Its identity values (unit id, software version and part
 * number) sit in fields and always report as present, while contacts are read from a native client
 * handle. ReceiveData sends a request carrying this device's id and then enables the update timer;
 * AbortPendingTasks stops the timer and cancels the outstanding requests. User alerts go to the
 * application notifier and are also kept in mAlerts, so they can be withdrawn one at a time or all
 * together at teardown. The native handles are released only on explicit disposal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class BaseStationGps_t : Device_t
	{
		private ContactsUpdated_t mContactsUpdated;

		private uint mUnitId;

		private ushort mSoftwareVersion;

		private readonly Native.DeviceIdentifier mDeviceId;

		private string mPartNumber;

		private readonly Native.OverlayDatabase mDatabase;

		private readonly Native.DataStoreHandle2 mDataStore;

		private unsafe bsm.BaseStationOwnerIntf_t* mBaseStationOwner;

		private readonly Native.NativeClientHandle mBaseStationClient;

		private Timer mUpdateTimer;

		private readonly List<BaseStationAlertNotification_t> mAlerts;

		private unsafe NativeStd.ContactSnapshotList* mPreviousContacts;

		private bool mHasSaved;

		public event ContactsUpdated_t ContactsUpdated
		{
			// The add and remove accessors lock on the instance, so two concurrent subscribers
			// cannot overwrite each other's combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mContactsUpdated = (ContactsUpdated_t)Delegate.Combine(mContactsUpdated, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mContactsUpdated = (ContactsUpdated_t)Delegate.Remove(mContactsUpdated, value);
			}
		}

		protected unsafe void raise_ContactsUpdated(NativeStd.ContactSnapshotList* value0, NativeStd.ContactSnapshotList* value1)
		{
			// The delegate is copied to a local before the null test, so an unsubscribe between
			// the test and the call cannot leave a null to invoke.
			ContactsUpdated_t handler = null;
			handler = mContactsUpdated;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		
public override unsafe DataStore_t* DataStore
{
	get
	{
		// The pointer stays owned by mDataStore, which Dispose releases; callers must not keep it
		// past disposal.
		DataStore_t* ReturnValue = (DataStore_t*)Native.DataStoreHandle2.op_PointerDereference(mDataStore);
		return ReturnValue;
	}
}


		
public override bool HasUnitId
{
	[return: MarshalAs(UnmanagedType.U1)]
	get
	{
		bool ReturnValue = true;
		return ReturnValue;
	}
}


		
public override bool HasSoftwareVersion
{
	[return: MarshalAs(UnmanagedType.U1)]
	get
	{
		bool ReturnValue = true;
		return ReturnValue;
	}
}


		
public override bool HasPartNumber
{
	[return: MarshalAs(UnmanagedType.U1)]
	get
	{
		bool ReturnValue = true;
		return ReturnValue;
	}
}

		public override uint UnitId()
{
	uint ReturnValue = mUnitId;
	return ReturnValue;
}

		public override ushort SoftwareVersion()
{
	ushort ReturnValue = mSoftwareVersion;
	return ReturnValue;
}

		public unsafe NativeStd.ContactSnapshotList* Contacts()
{
	// The list is asked of the native client on every call; nothing is cached here.
	NativeStd.ContactSnapshotList* ReturnValue = Module1.GetBaseStationList(mBaseStationClient.op_MemberSelection());
	return ReturnValue;
}

		public override string PartNumber()
{
	string ReturnValue = mPartNumber;
	return ReturnValue;
}

		
public override Device_t.Class_t Class
{
	get
	{
		Device_t.Class_t ReturnValue = Device_t.Class_t.eBaseStation;
		return ReturnValue;
	}
}

		public override unsafe void AbortPendingTasks()
{
	// mUpdateTimer must not be null here; ControlDestroyedHandler sets it to null, so this method
	// must be called before teardown.
	if (mUpdateTimer.Enabled)
	{
		mUpdateTimer.Stop();
	}
	Module1.CancelBaseStationRequests(mBaseStationClient.op_MemberSelection());
	base.AbortPendingTasks();
}

		private unsafe void ReceiveData()
{
	// The request is sent first and the timer is enabled afterwards.
	Module1.RequestBaseStationData(mBaseStationClient.op_MemberSelection(), Native.DeviceIdentifier.op_PointerDereference(mDeviceId));
	mUpdateTimer.Enabled = true;
}

		private unsafe void PostNotification(ioa.BaseStationEvent_t.UserAlert_t aAlerts, NativeStd.NativeString* aContactName, NativeStd.NativeString* aMessage)
{
	BaseStationAlertNotification_t baseStationAlertNotification_t = null;
	baseStationAlertNotification_t = new BaseStationAlertNotification_t(aAlerts, aContactName, aMessage);
	// The alert is recorded before it is shown, so RemoveNotification and teardown can find it
	// later.
	mAlerts.Add(baseStationAlertNotification_t);
	Module1.GetNotifier().Show(baseStationAlertNotification_t);
}

		private unsafe void RemoveNotification(ioa.BaseStationEvent_t.UserAlert_t aAlert, NativeStd.NativeString* aContactName)
{
	// An alert matches only when both its contact name and its type agree. After RemoveAt, i is
	// stepped back so the element that shifted into slot i is tested. Example: with matches at 1
	// and 2, removing 1 moves the old 2 into slot 1, and i-- followed by i++ revisits slot 1.
	for (int i = 0; i < mAlerts.Count; i++)
	{
		if (mAlerts[i].ContactName == Module1.ToManagedString(aContactName) && mAlerts[i].AlertType == aAlert)
		{
			Module1.GetNotifier().Remove(mAlerts[i]);
			mAlerts.RemoveAt(i);
			i--;
		}
	}
}

		
[return: MarshalAs(UnmanagedType.U1)]
private bool GetSaveListConfirmation()
{
	// When the dialog is due, the user's answer decides, and only Yes gives true. Otherwise the
	// stored SaveBaseStationContacts option gives the answer.
	if (SaveBaseStationTracksConfirmationDialog_t.ShouldDisplay())
	{
		using (SaveBaseStationTracksConfirmationDialog_t theDialog = new SaveBaseStationTracksConfirmationDialog_t(Module1.GetApplication().MainWindowHandle, DeviceName))
		{
			return theDialog.ShowDialog() == System.Windows.Forms.DialogResult.Yes;
		}
	}
	return Module1.GetUserSettings().ApplicationOptions.SaveBaseStationContacts;
}


		/// <summary>
		/// Stops the update timer and withdraws the alerts this base station posted.
		/// </summary>
		private void ControlDestroyedHandler()
		{
			// The null test makes a second call skip the timer, and clearing mAlerts leaves
			// nothing for a second pass to remove.
			if (mUpdateTimer != null)
			{
				mUpdateTimer.Stop();
				mUpdateTimer.Dispose();
				mUpdateTimer = null;
			}
			foreach (BaseStationAlertNotification_t alert in mAlerts)
			{
				Module1.GetNotifier().Remove(alert);
			}
			mAlerts.Clear();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The nested finally blocks dispose each native handle even when an earlier step
			// throws. The order is: managed teardown, base, client, data store, database, and last
			// the device id. On the finalizer path only the base runs.
			if (disposing)
			{
				try
				{
					ControlDestroyedHandler();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							mBaseStationClient.Dispose();
						}
						finally
						{
							try
							{
								mDataStore.Dispose();
							}
							finally
							{
								try
								{
									mDatabase.Dispose();
								}
								finally
								{
									mDeviceId.Dispose();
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

		/// <summary>
		/// The first list holds the contacts that were added and the second the contacts that were
		/// removed.
		/// </summary>
		public unsafe delegate void ContactsUpdated_t(NativeStd.ContactSnapshotList* aAddecContacts, NativeStd.ContactSnapshotList* aRemovedContacts);
	}
}
