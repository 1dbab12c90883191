/*
 * Abstract base for every entry in the device list: a DisplayGroup_t node that answers feature
 * questions by looking up values in a native capability set, and carries identity strings, an icon
 * type and a device class. Its sort order puts devices of a lower class first, and renaming checks
 * for clashes only among devices with the same DeviceId. Disposal releases the two native handles
 * it owns after the base group is disposed. Subclasses override the Has.../Supports... defaults
 * and the no-op hooks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace bc
{
	/**************************************************************************
	*
	* abstract base class for all types of devices.  
	* Devices are represented in the device list.
	*
	***************************************************************************/
	internal abstract partial class Device_t : DisplayGroup_t, DeviceIntf_t
	{
		protected Native.ProgressControl_t mProgressControl;
		protected Boolean mCanReceiveData;
		/// <summary>
		/// Label backs Name. Rename replaces it and rebuilds DisplayId from it.
		/// </summary>
		protected String Label;
		private String mDisplayId;
		private String mDeviceName;
		private String mDeviceId;
		private String mParentDeviceId;
		/// <summary>
		/// Native handle owned by this object. It is replaced through the Capabilities setter and
		/// released in Dispose.
		/// </summary>
		private readonly Native.NativeHandle4 mCapabilities;
		private IconType_t mIconType;
		private readonly Native.UniqueDeviceIdHandle mUniqueDeviceId;
		private Native.UIEvents_t mUIEvents;

		/// <summary>
		/// The numeric value drives CompareTo, so reordering or renumbering these members changes
		/// the device list order.
		/// </summary>
		public enum Class_t
		{
			eData = 0,
			eAdventure = 1,
			eMap = 2,
			eUpdate = 3,
			eBaseStation = 4
		};

		public abstract Class_t Class { get; }

		public enum IconType_t
		{
			eDorlerenCloudConflict = 15,
			eDorlerenCloud = 14,
			eAdventure = 13,
			eMap = 6,
			eDataCardProgrammer = 5,
			UsbGps = 3,
			eFromDevice = 1,
			Motorbike = 12,
			eOregon = 11,
			eRecHandheld = 10,
			eChartplotter = 9,
			eColorado = 8,
			CarDevice = 7,
			eRemovable = 4,
			eMassStorage = 2,
			eDefault = 0
		};


		/// <summary>
		/// Each of these is one lookup in the native capability set, so all of them are false when
		/// Capabilities is null unless a subclass overrides them.
		/// </summary>
		public virtual bool SupportsSendingGeotaggedPhotos { get { return CapabilityExists(gdx.Capability_t.PID_GEOTAGGED_IMAGES_SEND); } }
		public virtual bool SupportsReceivingGeotaggedPhotos { get { return CapabilityExists(gdx.Capability_t.PID_GEOTAGGED_IMAGES_RCV); } }
		public virtual bool SupportsReceivingSonarRecordings { get { return CapabilityExists(gdx.Capability_t.PID_SONAR_LOG_RCV); } }
		public virtual bool SupportsReceivingKmlOverlays { get { return CapabilityExists(gdx.Capability_t.PID_PAJ_OVERLAY_RCV); } }
		public virtual bool SupportsReceivingJnxOverlays { get { return CapabilityExists(gdx.Capability_t.PID_JNX_OVERLAY_RCV); } }
		public virtual bool SupportsLinkedPhotos { get { return CapabilityExists(gdx.Capability_t.PID_LINKED_IMAGES_RCV); } }
		public virtual bool SupportsSendingTracks { get { return CapabilityExists(gdx.Capability_t.PID_TRK_TRANSFER_SEND); } }
		/// <summary>
		/// Map transfer counts as supported if either the detail-map or the global-map capability
		/// is present.
		/// </summary>
		public virtual bool SupportsMapTransfer { get { return CapabilityExists(gdx.Capability_t.PID_DETAIL_MAP_TRANSFER) || CapabilityExists(gdx.Capability_t.PID_GLOBAL_MAP_TRANSFER); } }
		public virtual bool SupportsReceiveAdventureLog { get { return CapabilityExists(gdx.Capability_t.PID_XML_TRANSFER); } }
		public virtual bool SupportsReceiveGeocacheVisits { get { return CapabilityExists(gdx.Capability_t.PID_GPS_VISITS_RCV); } }
		public virtual bool SupportsSendingWaypoints { get { return CapabilityExists(gdx.Capability_t.PID_WPT_SEND); } }
		public virtual bool SupportsUserDataSync { get { return CapabilityExists(gdx.Capability_t.PID_UDATA_SYNC); } }
		/// <summary>
		/// These two are not read from capabilities and stay false unless a subclass overrides
		/// them.
		/// </summary>
		public virtual bool SupportsAdmFiles { get { return false; } }
		public virtual bool SupportsAddingFolders { get { return false; } }

		/// <summary>
		/// The getter yields the raw pointer held by the handle. The setter hands the new pointer
		/// to the handle through Reset rather than replacing the handle.
		/// </summary>
		public virtual unsafe NativeStd.NativeObject* Capabilities { get { return Native.NativeHandle4.op_PointerDereference(mCapabilities); } set { mCapabilities.Reset(value); } }
		public virtual unsafe Windows2.UniqueDeviceId_t* UniqueDeviceId { get { return Native.UniqueDeviceIdHandle.op_PointerDereference(mUniqueDeviceId); } }
		public virtual Boolean HasUnitId { get { return false; } }
		public virtual Boolean HasPartNumber { get { return false; } }
		public virtual Boolean HasSoftwareVersion { get { return false; } }
		public virtual Boolean HasVolumePrefix { get { return false; } }

		/// <summary>
		/// The unit facts below are read only where the matching Has... property is true; a
		/// device without them answers nothing (0 or an empty text).
		/// </summary>
		public virtual String VolumePrefix { get { return String.Empty; } }
		public virtual UInt32 UnitId() { return 0; }
		public virtual UInt16 SoftwareVersion() { return 0; }
		public virtual String PartNumber() { return String.Empty; }

		/// <summary>
		/// Whether the device's capability set (a std::set of capability values, nodes holding the
		/// value at +12, the head at +24) holds aCapability. A device without capabilities has none.
		/// </summary>
		protected unsafe Boolean CapabilityExists(gdx.Capability_t aCapability)
		{
			// Capabilities is virtual, so a subclass override decides which set is searched here.
			NativeStd.CapabilitySet* lSet = (NativeStd.CapabilitySet*)Capabilities;
			if (lSet == null)
				return false;
			// The returned node counts as a match only if it is not the tree head (the end marker)
			// and its stored value equals aCapability. A node holding a different value means the
			// capability is absent.
			NativeStd.CapabilitySet._Node* lNode = Module1.FindCapabilityLowerBound(lSet, &aCapability);
			return (byte*)lNode != Module1.TreeHead(lSet) && *(int*)((byte*)lNode + 12) == (int)aCapability;
		}
		
		public override String Name { get { return Label; } }

		public virtual String DeviceName
		{
			get { return mDeviceName; }
			set { mDeviceName = value; }
		} 

		public virtual String ShortName
		{
			get
			{
				// mDeviceName must be set before this is read. For "Unit (EU)" the '(' is at index
				// 5, giving "Unit " with the trailing space kept. A '(' at index 0, or no '(' at
				// all, returns the whole name.
				Int32 index = mDeviceName.IndexOf('(');
				return index > 0 ? mDeviceName.Substring(0, index ) : mDeviceName;
			}
		}


		public virtual String DeviceId
		{
			get { return mDeviceId; }
			set { mDeviceId = value; }
		}

		public virtual String ParentDeviceId
		{
			get { return mParentDeviceId; }
			set { mParentDeviceId = value; }
		}

		public virtual String DisplayId
		{
			get { return mDisplayId; }
			set { mDisplayId = value; }
		}

		public override Boolean CanSendDataTo { get { return mCanReceiveData; } }
		public override Boolean CanEditData { get { return false; } }
		public override Boolean CanDeleteData { get { return false; } }
		public override Boolean CanImportData { get { return false; } }
		public override Boolean CanRemoveData { get { return false; } }
		public override Boolean CanDelete { get { return false; } }
		public override Boolean CanRemove { get { return false; } }
		public override Boolean CanRename { get { return false; } }
		public override Boolean CanDuplicate { get { return false; } }
		public override Boolean CanCreateChild { get { return false; } }

		/// <summary>
		/// Uniqueness is checked only among devices that share this DeviceId, comparing
		/// case-insensitively in the current culture and skipping this device itself. Only then do
		/// the base rules run.
		/// </summary>
		public override Boolean CanRenameTo(String aName, ref String aErrorMessage)
		{
			List<bc.Device_t> devices = null;

			devices = Module1.GetDeviceManager().DevicesWithDeviceId(DeviceId);
			foreach (Device_t device in devices)
			{
				if (device != this && device.Name.Equals(aName, StringComparison.CurrentCultureIgnoreCase))
				{
					aErrorMessage = Module1.GetResManager2().GetString("This name has already been used.");
					return false;
				}
			}
			return base.CanRenameTo(aName, ref aErrorMessage);
		}

		public override void Rename(String aValue)
		{
			Label = aValue;
			// DisplayId is a plain concatenation, e.g. DeviceId "A1" and Label "Trip" give
			// "A1Trip".
			DisplayId = DeviceId + Label;
			if (Parent != null)
				Parent.Children.Sort();
			BroadcastRenamed();
		}

		/// <summary>
		/// Devices are ordered by Class first, e.g. eData (0) against eMap (2) returns -1. Equal
		/// classes, or a non-device, fall through to the base comparison.
		/// </summary>
		public override Int32 CompareTo(DisplayGroup_t aOther)
		{
			Device_t device = null;
			device = aOther as Device_t;
			if (device != null)
			{
				UInt32 ma = (UInt32)Class;
				UInt32 mb = (UInt32)device.Class;

				if (ma < mb)
					return -1;
				if (ma > mb)
					return 1;
			}
			return base.CompareTo(aOther);
		}

		public virtual void DeviceBeingRemoved()
		{
			// The device is detached from its parent before listeners are told it was deleted.
			SetParent(null);
			BroadcastDeleted();
		}

		public virtual void PrepareForDeletion() {}

		public Device_t.IconType_t IconType
		{
			get { return mIconType; }
			set { mIconType = value; }
		}

		public virtual void Initialize() {}

		public override String ToString() { return DeviceName; }

		private void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// The nested try/finally blocks make each later step run even if an earlier one throws:
		/// base disposal, then the unique-id handle, then the capability handle. On the finalizer
		/// path only the base is disposed.
		/// </summary>
		protected override void Dispose(Boolean aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ReleaseManagedResources();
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
							((IDisposable)mUniqueDeviceId).Dispose();
						}
						finally
						{
							((IDisposable)mCapabilities).Dispose();
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}


		public Native.UIEvents_t UIEvents { get { return mUIEvents; } set { mUIEvents = value; } }
		/// <summary>
		/// The defaults below report no group progress and no pending transfers, and do nothing
		/// when aborting. Subclasses with transfer queues override them.
		/// </summary>
		public virtual bool UsesGroupProgress() { return false; }
		public virtual void AbortPendingTasks() { }
		public virtual bool HasPendingTransfersToDevice { get { return false; } } 
	}
}
