/*
 * Tracks connected devices and shows them in the display tree. DeviceManager_t keeps a separate
 * list for each device source (file, USB GPS, timer-found drives, MTP) and rebuilds the combined
 * mDevices from them whenever a device arrives. Each device is placed under a GroupTag_t that is
 * shared by every device with the same DeviceId, and those groups sit under one root group. A
 * WinForms timer drives the drive search: a tick stops the timer and starts the finder, and the
 * completion handler applies the additions and removals and then restarts the timer; device-change
 * window messages reach the same tick path early. The file also holds a combo-box item, native
 * assignment adapters and an analog clock control that recomputes its geometry on resize and draws
 * the hands on paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace bc
{
	internal unsafe partial class DeviceManager_t : Native.Singleton_t<DeviceManager_t>, IDisposable
	{
		/// <summary>
		/// One group per DeviceId, so all units of one model share a display node; an entry is
		/// dropped once its group holds no device.
		/// </summary>
		private IDictionary<string, DisplayGroup_t> mGroups;
		/// <summary>
		/// Combined view rebuilt in OnDeviceArrived from the four source lists in the order file,
		/// USB GPS, timer, MTP; removals take devices out of it directly.
		/// </summary>
		private List<Device_t> mDevices;
		private List<Device_t> mFileDevices;
		/// <summary>
		/// RemoveDevice finds entries here by comparing values by reference, not by key.
		/// </summary>
		private IDictionary<string, Device_t> mUsbGpsDevices;
		private List<Device_t> mTimerDevices;
		private List<Device_t> mMtpDevices;
		private Native.UIEvents_t mUIEvents;
		/// <summary>
		/// Root node under which all device groups hang; it is never removed by OnDeviceRemoved.
		/// </summary>
		private DisplayGroup_t mGroup;
		private Timer mTimer;
		private IList<string> mMapsFromFile;
		private IList<string> mBaseMapsFromFile;
		private TimerDeviceFinder_t mTimerDeviceFinder;
		private MtpDeviceFinder_t mMtpDeviceFinder;
		private readonly Native.CardInstallHandle mCardMapWorker;
		private readonly Native.GpiFileTransferHandle mGpiFileWorker;

		/// <summary>
		/// The manager starts with no devices; its root group holds the device groups. Removable
		/// drives are found by the timer search; MTP portable devices need the Windows portable
		/// device service and are not searched (the MTP finder stays null). The card map and GPI
		/// workers are the engine's and start empty.
		/// </summary>
		private DeviceManager_t()
		{
			mGroups = new Dictionary<string, DisplayGroup_t>();
			mDevices = new List<Device_t>();
			mFileDevices = new List<Device_t>();
			mUsbGpsDevices = new Dictionary<string, Device_t>();
			mTimerDevices = new List<Device_t>();
			mMtpDevices = new List<Device_t>();
			mMapsFromFile = new List<string>();
			mBaseMapsFromFile = new List<string>();
			mTimer = new Timer();
			mTimerDeviceFinder = new TimerDeviceFinder_t();
			mMtpDeviceFinder = null;
			mCardMapWorker = new Native.CardInstallHandle(null);
			mGpiFileWorker = new Native.GpiFileTransferHandle();
			mGroup = new GroupTag_t(Module1.GetResManager2().GetString("Devices"));
		}

		/// <summary>
		/// The device shown under aDisplayId, or null when none is connected.
		/// </summary>
		public Device_t Device(string aDisplayId)
		{
			// Find returns the first match, so if two devices share a DisplayId only the earlier
			// one in mDevices is returned.
			return mDevices.Find(delegate(Device_t aDevice) { return aDevice.DisplayId == aDisplayId; });
		}

		/// <summary>
		/// All devices whose DeviceId is aDeviceId (the units of one model).
		/// </summary>
		public List<Device_t> DevicesWithDeviceId(string aDeviceId)
		{
			// FindAll returns a new list, so callers may remove devices from the manager while
			// iterating the result.
			return mDevices.FindAll(delegate(Device_t aDevice) { return aDevice.DeviceId == aDeviceId; });
		}

		/// <summary>
		/// The counterpart of OnDeviceArrived: the device leaves the device list and the display
		/// (its group goes too once it holds no device), then DeviceRemoved is raised.
		/// </summary>
		protected void OnDeviceRemoved(Device_t aDevice)
		{
			mDevices.Remove(aDevice);
			DisplayGroup_t group = aDevice.Parent;
			aDevice.DeviceBeingRemoved();
			// The group is dropped only if it is not the root, holds no children and is still the
			// one registered under this DeviceId. With two units of one model, removing the first
			// leaves one child and the group stays; removing the second empties it, and the key is
			// freed so a later arrival creates a fresh group.
			if (group != null && group != mGroup && group.Children.Count == 0 && mGroups.ContainsKey(aDevice.DeviceId) && mGroups[aDevice.DeviceId] == group)
			{
				mGroups.Remove(aDevice.DeviceId);
				group.Remove();
			}
			// The handler is copied to a local first, so a subscriber leaving between the null
			// check and the call cannot cause a null call.
			EventHandler handler = DeviceRemoved;
			if (handler != null)
			{
				handler(aDevice, new EventArgs());
			}
		}

		/// <summary>
		/// A volume arrived or went away (WM_DEVICECHANGE): the drives are searched again at once
		/// (a search already running is not started twice).
		/// </summary>
		private void HandleDeviceArrival(void* aBroadcastHeader)
		{
			SearchNow();
		}

		private void HandleDeviceRemoval(void* aBroadcastHeader)
		{
			SearchNow();
		}

		private void SearchNow()
		{
			// Calls the tick handler directly, which stops the timer and starts a search, as an
			// early timer tick would.
			HandleTimerTick(this, EventArgs.Empty);
		}

		public event EventHandler DeviceArrived;

		public event EventHandler DeviceRemoved;

		public void AbortPendingTasks()
		{
			// Iterates the live combined list, so it covers devices from every source that has
			// been merged in.
			foreach (Device_t aDevice in mDevices)
			{
				aDevice.AbortPendingTasks();
			}
		}

		public void AddTimerDevice(Device_t aDevice)
		{
			mTimerDevices.Add(aDevice);
			// The device is added to its source list before OnDeviceArrived, because that call
			// rebuilds mDevices from the source lists and would otherwise leave it out.
			this.OnDeviceArrived(aDevice, true);
		}

		public void Initialize(Native.UIEvents_t aUIEvents)
		{
			// Sets the gap between searches in milliseconds; the timer is stopped while a search
			// runs and restarted on completion.
			mTimer.Interval = 2000;
			mTimer.Tick += new EventHandler(HandleTimerTick);
			mTimerDeviceFinder.SearchComplete += new EventHandler(HandleSearchComplete);
			// The MTP completion handler is wired only when an MTP finder exists.
			if (mMtpDeviceFinder != null)
			{
				mMtpDeviceFinder.SearchComplete += new EventHandler(HandleMtpSearchComplete);
			}
			mUIEvents = aUIEvents;
			// The root group is registered with the display before any device group is parented to
			// it in OnDeviceArrived.
			Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);
			// The first search runs at the first tick; each later one 2000 ms after the last ends.
			mTimer.Start();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasPendingTransfersToDevice()
		{
			// Stops at the first device with pending transfers; an empty device list gives false.
			foreach (Device_t device in mDevices)
			{
				if (device.HasPendingTransfersToDevice)
				{
					return true;
				}
			}
			return false;
		}

		public void RemoveDevice(Device_t aDeviceToBeRemoved)
		{
			// An empty key means the device is not among the USB GPS devices; it is then checked
			// in the timer and MTP lists in turn.
			string deviceKey = string.Empty;
			foreach (KeyValuePair<string, Device_t> entry in mUsbGpsDevices)
			{
				if ((object)entry.Value == (object)aDeviceToBeRemoved)
				{
					deviceKey = entry.Key;
					break;
				}
			}
			if (!string.IsNullOrEmpty(deviceKey))
			{
				mUsbGpsDevices.Remove(deviceKey);
				this.OnDeviceRemoved(aDeviceToBeRemoved);
			}
			if (mTimerDevices.Contains(aDeviceToBeRemoved))
			{
				mTimerDevices.Remove(aDeviceToBeRemoved);
				this.OnDeviceRemoved(aDeviceToBeRemoved);
			}
			if (mMtpDevices.Contains(aDeviceToBeRemoved))
			{
				mMtpDevices.Remove(aDeviceToBeRemoved);
				this.OnDeviceRemoved(aDeviceToBeRemoved);
			}
		}

		public unsafe List<Device_t> DevicesWithUnitId(uint* aUnitId)
		{
			return mDevices.FindAll(bp.DeviceUnitIdsMatchPredicate_t.Create(aUnitId));
		}

		public unsafe void HandleDeviceBroadcastMessage(ref Message aMessage)
		{
			// Only two wParam values are handled: 32768 goes to the arrival path and 32772 to the
			// removal path; every other value is ignored.
			switch (aMessage.WParam.ToInt32())
			{
				case 32768:
					this.HandleDeviceArrival(aMessage.LParam.ToPointer());
					break;
				case 32772:
					this.HandleDeviceRemoval(aMessage.LParam.ToPointer());
					break;
			}
		}

		public void AddMapsFromFile(IList<string> aMapFiles, IList<string> aBaseMapFiles)
		{
			// Replaces both lists with the references passed in rather than appending to them.
			mMapsFromFile = aMapFiles;
			mBaseMapsFromFile = aBaseMapFiles;
		}

		public List<Device_t> Devices
		{
			get
			{
				// Returns the live list itself, so callers see it change as devices arrive and
				// leave.
				return mDevices;
			}
		}

		public DisplayGroup_t Group
		{
			get
			{
				return mGroup;
			}
		}

		protected unsafe void OnDeviceArrived(Device_t aDevice, [MarshalAs(UnmanagedType.U1)] bool aUserAdded)
		{
			GroupTag_t groupTag = null;
			// The manager's UI event sink is handed to each device before the device is registered
			// or initialized.
			aDevice.UIEvents = mUIEvents;
			DataDevice_t dataDevice = aDevice as DataDevice_t;
			if (dataDevice != null)
			{
				Module1.RegisterDevice(dataDevice);
			}
			else
			{
				BaseStationGps_t baseStation = aDevice as BaseStationGps_t;
				if (baseStation != null)
				{
					Module1.RegisterDevice(baseStation);
					Module1.RegisterBaseStation(baseStation);
				}
			}
			// A group is created only for the first device of a DeviceId; later units reuse it.
			if (!mGroups.ContainsKey(aDevice.DeviceId))
			{
				if (dataDevice != null)
				{
					// The GroupTag_t constructor parents the group to the root; it is moved under
					// the parent device's group only when that parent id already has a group.
					groupTag = new GroupTag_t(dataDevice);
					if (!string.IsNullOrEmpty(aDevice.ParentDeviceId) && mGroups.ContainsKey(aDevice.ParentDeviceId))
					{
						groupTag.SetParent(mGroups[aDevice.ParentDeviceId]);
					}
				}
				else
				{
					groupTag = new GroupTag_t(aDevice.DeviceName);
					groupTag.SetParent(Module1.GetDeviceManager().Group);
				}
				mGroups.Add(aDevice.DeviceId, groupTag);
				Module1.GetDisplayGroupManager().AddDisplayGroup(groupTag, false);
				Module1.OnDeviceGroupCreated(aDevice);
			}
			// Parenting is done before the device is added to the display, so it shows up inside
			// its group.
			aDevice.SetParent(mGroups[aDevice.DeviceId]);
			Module1.GetDisplayGroupManager().AddDisplayGroup(aDevice, aUserAdded);
			// mDevices is rebuilt from the source lists rather than appended to, so the device
			// must already be in one of them; a device that is in none of them ends up missing
			// from mDevices.
			mDevices.Clear();
			mDevices.AddRange(mFileDevices);
			mDevices.AddRange(mUsbGpsDevices.Values);
			mDevices.AddRange(mTimerDevices);
			mDevices.AddRange(mMtpDevices);
			EventHandler handler = DeviceArrived;
			if (handler != null)
			{
				// Subscribers are told before the device's Initialize runs.
				handler(aDevice, new EventArgs());
			}
			aDevice.Initialize();
			MapDevice_t mapDevice = aDevice as MapDevice_t;
			// Card map indexing is queued only for map devices that report it is needed.
			if (mapDevice != null && mapDevice.IndexingNeeded)
			{
				Module1.QueueCardMapIndexing(mCardMapWorker.op_MemberSelection(), mapDevice);
			}
			// A GPI transfer is queued only when a GPI worker exists, the device is a data device
			// with a non-empty GPI location list, and one of the two checks on its unique id
			// passes.
			if (mGpiFileWorker.Get() != null && dataDevice != null && !Module1.IsEmptyList(dataDevice.GpiFileLocations))
			{
				if (Module1.HasFlagSet((Globals.FlagState*)dataDevice.UniqueDeviceId) || Module1.HasPointerSlot((Globals.PointerSlot*)((byte*)dataDevice.UniqueDeviceId + 8)))
				{
					Module1.QueueGpiFileTransfer(mGpiFileWorker.op_MemberSelection(), dataDevice);
				}
			}
		}

		private void HandleTimerTick(object aSender, EventArgs aArgs)
		{
			// Stopping first keeps ticks from starting new searches while one runs;
			// HandleSearchComplete restarts the timer.
			mTimer.Stop();
			mTimerDeviceFinder.StartSearch();
		}

		private void HandleSearchComplete(object aSender, EventArgs aArgs)
		{
			// Each finder error is shown in its own modal box over the main window before any
			// device changes are applied.
			foreach (string errorMessage in mTimerDeviceFinder.ErrorMessages)
			{
				MessageBox.Show((IWin32Window)Module1.GetApplication().MainWindowHandle, errorMessage, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			foreach (Device_t addedDevice in mTimerDeviceFinder.AddedDevices)
			{
				mTimerDevices.Add(addedDevice);
				this.OnDeviceArrived(addedDevice, false);
			}
			foreach (char driveLetter in mTimerDeviceFinder.RemovedDriveLetters)
			{
				// Find is repeated after each removal because the list has changed and several
				// devices may sit on the same drive letter; the loop ends once no device with that
				// prefix remains.
				Device_t removedDevice = mTimerDevices.Find(bp.VolumePrefixMatchPredicate_t.Create(driveLetter));
				while (removedDevice != null)
				{
					mTimerDevices.Remove(removedDevice);
					this.OnDeviceRemoved(removedDevice);
					removedDevice = mTimerDevices.Find(bp.VolumePrefixMatchPredicate_t.Create(driveLetter));
				}
			}
			foreach (string deviceId in mTimerDeviceFinder.RemovedDeviceIds)
			{
				// The matches come from the combined list, returned as a separate copy, so
				// removing devices inside the loop does not disturb the iteration.
				List<Device_t> removedDevices = this.DevicesWithDeviceId(deviceId);
				foreach (Device_t removedDevice in removedDevices)
				{
					mTimerDevices.Remove(removedDevice);
					this.OnDeviceRemoved(removedDevice);
				}
			}
			// Restarting here means the next search begins one interval after this one finishes,
			// so searches never overlap.
			mTimer.Start();
		}

		private void HandleMtpSearchComplete(object aSender, EventArgs aArgs)
		{
			foreach (string errorMessage in mMtpDeviceFinder.ErrorMessages)
			{
				MessageBox.Show((IWin32Window)Module1.GetApplication().MainWindowHandle, errorMessage, Module1.GetResManager2().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			foreach (Device_t addedDevice in mMtpDeviceFinder.AddedDevices)
			{
				mMtpDevices.Add(addedDevice);
				this.OnDeviceArrived(addedDevice, false);
			}
			foreach (string storageId in mMtpDeviceFinder.RemovedPnpStorageIds)
			{
				// Matches are looked up in the MTP list by storage id and returned as a separate
				// list that the loop can safely remove from.
				List<Device_t> removedDevices = Module1.DevicesWithPnpStorageId(mMtpDevices, storageId);
				foreach (Device_t removedDevice in removedDevices)
				{
					mMtpDevices.Remove(removedDevice);
					this.OnDeviceRemoved(removedDevice);
				}
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
				// The card map worker is disposed in the finally block, so it is released even if
				// disposing the GPI worker throws.
				try
				{
					((IDisposable)mGpiFileWorker).Dispose();
				}
				finally
				{
					((IDisposable)mCardMapWorker).Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Disposal has already run, so the finalizer is no longer needed.
			GC.SuppressFinalize(this);
		}
	}
}
namespace bc
{
	/// <summary>
	/// Display node for one DeviceId, holding the units of that device. It forbids delete, rename,
	/// duplicate and direct data edits, and its folder and drop abilities come from the data device
	/// it was created with.
	/// </summary>
	internal class GroupTag_t : DisplayGroup_t
	{
		private string mName;
		private DataDevice_t mDevice;
		private bool mCanAddNewFolder;
		private bool mValidDropTarget;
		private bool mCollapsed;

		public GroupTag_t(DataDevice_t aDevice)
		{
			mDevice = aDevice;
			bool success = false;
			// If any step throws, the partly built node is disposed before the exception leaves
			// the constructor.
			try
			{
				this.Initialize(aDevice.DeviceName);
				mCanAddNewFolder = mDevice.SupportsAddingFolders;
				// Both capability flags are read once here; later changes on the device are not
				// reflected in this node.
				mValidDropTarget = ((Device_t)mDevice).CanSendDataTo;
				this.SetParent(Module1.GetDeviceManager().Group);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Name-only groups have no device, so every device-dependent property takes its no-device
		/// branch, with both flags false from Initialize.
		/// </summary>
		public GroupTag_t(string aName)
		{
			bool success = false;
			try
			{
				this.Initialize(aName);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		public DataDevice_t Device
		{
			get
			{
				return mDevice;
			}
		}

		public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
		{
			// Without a device there is nowhere to merge, so the drop is refused with null.
			if (mDevice == null)
			{
				return null;
			}
			if (!mDevice.SupportsAdmFiles)
			{
				return mDevice.GetMergeTarget(aGroup);
			}
			// Devices that use ADM files let the user pick or name the target in a dialog
			// prefilled with the dropped group's name; cancelling returns null.
			using (AdmFileSelectionDialog_t dialog = new AdmFileSelectionDialog_t(Module1.GetApplication().MainWindowHandle, this))
			{
				dialog.DefaultName = aGroup.Name;
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return null;
				}
				return dialog.DisplayGroup;
			}
		}

		public override string Name
		{
			get
			{
				return mName;
			}
		}

		public override bool CanDelete
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanRemove
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanRename
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanDuplicate
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCreateChild
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mCanAddNewFolder;
			}
		}

		public override void Remove()
		{
			// Detaches from the parent first and only then tells listeners the node is gone.
			this.SetParent(null);
			this.BroadcastDeleted();
		}

		public override DisplayGroup_t CreateChild()
		{
			return this.CreateChild(string.Empty);
		}

		public override bool CanBeSelected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True exactly when IsSeparator is false: a group is selectable only when its
				// device uses ADM files.
				return mDevice != null && mDevice.SupportsAdmFiles;
			}
		}

		public override bool IsSeparator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return !(mDevice != null && mDevice.SupportsAdmFiles);
			}
		}

		public override unsafe DataStore_t* DataStore
		{
			get
			{
				// Devices without ADM files expose their own data store through the group; all
				// other groups use the base store.
				if (mDevice != null && !mDevice.SupportsAdmFiles)
				{
					return mDevice.DataStore;
				}
				return base.DataStore;
			}
		}

		public override bool CanSendDataTo
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mValidDropTarget;
			}
		}

		public override bool CanCreateData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCreateDataInChild
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Creating data in a child needs both a drop-capable device and folder support;
				// with the string constructor both are false.
				return mValidDropTarget && mCanAddNewFolder;
			}
		}

		public override bool CanDeleteData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanImportData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanRemoveData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanEditData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCollapse
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// An empty group cannot collapse.
				return this.Children.Count != 0;
			}
		}

		public override bool Collapsed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mCollapsed;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Setting the current value does nothing: no settings write and no broadcast.
				if (this.Collapsed != value)
				{
					mCollapsed = value;
					Module1.GetUserSettings().IsDisplayGroupCollapsed(this, mCollapsed);
					this.BroadcastCollapsedChanged();
				}
			}
		}

		private void Initialize(string aName)
		{
			mName = aName;
			mCanAddNewFolder = false;
			mValidDropTarget = false;
			// The collapsed state comes from user settings, and the Collapsed setter writes it
			// back.
			mCollapsed = Module1.GetUserSettings().IsDisplayGroupCollapsed(this);
			mIsGroup = true;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					// The device reference is cleared, and the base disposal still runs in the
					// finally block even if clearing throws.
					mDevice = null;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace an
{
	internal class ComboBoxItem_t
	{
		public bc.DataDevice_t mDataDevice;
		public ComboBoxItem_t(bc.DataDevice_t aDataDevice)
		{
			mDataDevice = aDataDevice;
		}

		/// <summary>
		/// The combo box shows the device's Name.
		/// </summary>
		public override string ToString()
		{
			string name = ((bc.Device_t)mDataDevice).Name;
			return name;
		}
	}
}
namespace NativeStd
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeCopyAdapter
	{
		[SpecialName]
		public static unsafe void CopyAssign(NativeCopyAdapter* aLeft, NativeCopyAdapter* aRight)
		{
			// Forwards both native pointers to Module1.AssignNativeObject.
			Module1.AssignNativeObject(aLeft, aRight);
		}
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct NativeMoveAdapter
	{
		[SpecialName]
		public static unsafe void MoveAssign(NativeMoveAdapter* aLeft, NativeMoveAdapter* aRight)
		{
			Module1.IdentityYgPointer(aLeft);
		}
	}
}
namespace bc
{
    /// <summary>
    /// Draws an analog clock face for ClockTime, sized from the control's height and centred in it.
    /// Resize computes the radius, hand lengths and thicknesses; Paint draws the ticks and hands
    /// from them, with angles measured clockwise from twelve o'clock.
    /// </summary>
    internal class AnalogClockControl_t : UserControl
    {
        protected static Color mcHourHandColor = Color.Black;
        protected static Color mcMinuteHandColor = Color.Black;
        protected static Color mcSecondHandColor = Color.Red;
        private IContainer components;
        private DateTime mDateTime;
        private float mClockRadius;
        private float mCenterX;
        private float mCenterY;
        private float mHourHandLength;
        private float mMinuteHandLength;
        private float mSecondHandLength;
        private float mHourHandThickness;
        private float mMinuteHandThickness;
        private float mSecondHandThickness;
        private bool mDraw5MinuteTicks;
        private bool mDraw1MinuteTicks;
        private bool mDisplayTimeSeconds;
        private PointF[] mHourHandPolygon;
        private PointF[] mMinuteHandPolygon;
        private PointF[] mSecondHandLine;

        public AnalogClockControl_t()
        {
            // Until Load or a resize runs, every size is 0, so nothing visible is drawn.
            DateTime dateTime = DateTime.Now;
            mDateTime = dateTime;
            mClockRadius = 0.0f;
            mCenterX = 0.0f;
            mCenterY = 0.0f;
            mHourHandLength = 0.0f;
            mMinuteHandLength = 0.0f;
            mSecondHandLength = 0.0f;
            mDraw5MinuteTicks = true;
            mDraw1MinuteTicks = true;
            mDisplayTimeSeconds = false;
            mHourHandPolygon = null;
            mMinuteHandPolygon = null;
            mSecondHandLine = null;
            bool success = false;
            try
            {
                InitializeComponent();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        public DateTime ClockTime
        {
            get
            {
                DateTime dateTime = mDateTime;
                return dateTime;
            }
            set
            {
                mDateTime = value;
                // Setting the time reruns the resize math, which ends in Invalidate, so the new
                // time is repainted.
                HandleResize(this, new EventArgs());
            }
        }

        public bool DisplayTimeSeconds
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only stores the flag; the change appears at the next repaint.
                mDisplayTimeSeconds = value;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                IContainer components = this.components;
                if (components != null)
                {
                    components.Dispose();
                }
            }
        }

        private void HandleFormLoad(object sender, EventArgs e)
        {
            HandleResize(sender, e);
        }

        private void HandleResize(object sender, EventArgs e)
        {
            int width = this.Width;
            int height = this.Height;
            // The radius follows the height only, so a control wider than tall leaves side
            // margins. Example: height 150 gives radius 75, hour thickness 2, minute thickness 1,
            // second thickness 0.75, and a baseSize of 50 for the hand lengths.
            mClockRadius = (float)((float)height / 2.0);
            mCenterX = (float)((float)width / 2.0);
            mCenterY = (float)((float)height / 2.0);
            // Integer division: a height of 100 gives 33, not 33.33.
            int baseSize = height / 3;
            mHourHandLength = (float)((double)(float)baseSize / (double)Module1.HourHandLengthDivisor);
            mMinuteHandLength = (float)((double)(float)baseSize / (double)Module1.MinuteHandLengthDivisor);
            mSecondHandLength = (float)((double)(float)baseSize / (double)Module1.SecondHandLengthDivisor);
            mHourHandThickness = (float)((float)height / 75.0);
            mMinuteHandThickness = (float)((float)height / 150.0);
            mSecondHandThickness = (float)((float)height / 200.0);
            this.Invalidate();
        }

        private void HandlePaint(object sender, PaintEventArgs e)
        {
            Graphics lGraphics = e.Graphics;
            lGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Shrinking the radius by 1 keeps the outline inside the control's edge.
            float lRadius = mClockRadius - 1.0f;
            lGraphics.DrawEllipse(Pens.Black, mCenterX - lRadius, mCenterY - lRadius, lRadius * 2.0f, lRadius * 2.0f);
            // A tick for each minute, a longer one every five minutes.
            for (int lMinute = 0; lMinute < 60; lMinute++)
            {
                bool lIs5Minute = lMinute % 5 == 0;
                if (lIs5Minute ? !mDraw5MinuteTicks : !mDraw1MinuteTicks)
                    continue;
                // Adding sin to x and subtracting cos from y turns angle 0 to twelve o'clock and
                // moves clockwise on screen, where y grows downward.
                double lRadians = lMinute * Module1.Pi / 30.0;
                // Five-minute ticks start at 85% of the radius and one-minute ticks at 93%, so the
                // five-minute ones are longer.
                float lInner = lRadius * (lIs5Minute ? 0.85f : 0.93f);
                lGraphics.DrawLine(Pens.Black, (float)(mCenterX + lInner * Math.Sin(lRadians)), (float)(mCenterY - lInner * Math.Cos(lRadians)),
                    (float)(mCenterX + lRadius * Math.Sin(lRadians)), (float)(mCenterY - lRadius * Math.Cos(lRadians)));
            }
            double lSeconds = mDateTime.Second;
            double lMinutes = mDateTime.Minute + lSeconds / 60.0;
            // Fractional parts make the hands move smoothly. Example: 14:30:00 gives lMinutes 30
            // and lHours 2.5, so the hour hand sits at 2.5 × Module1.Pi / 6, halfway between 2 and
            // 3.
            double lHours = mDateTime.Hour % 12 + lMinutes / 60.0;
            mHourHandPolygon = GetPolygon(mHourHandThickness, mHourHandLength, (float)(lHours * Module1.Pi / 6.0));
            mMinuteHandPolygon = GetPolygon(mMinuteHandThickness, mMinuteHandLength, (float)(lMinutes * Module1.Pi / 30.0));
            using (SolidBrush lBrush = new SolidBrush(mcHourHandColor))
                lGraphics.FillPolygon(lBrush, mHourHandPolygon);
            using (SolidBrush lBrush = new SolidBrush(mcMinuteHandColor))
                lGraphics.FillPolygon(lBrush, mMinuteHandPolygon);
            if (mDisplayTimeSeconds)
            {
                // The second hand is drawn only when DisplayTimeSeconds is set, as a line rather
                // than a filled polygon.
                mSecondHandLine = GetLine(mSecondHandLength, (float)(lSeconds * Module1.Pi / 30.0));
                using (Pen lPen = new Pen(mcSecondHandColor, mSecondHandThickness))
                    lGraphics.DrawLine(lPen, mSecondHandLine[0], mSecondHandLine[1]);
            }
        }

        private PointF[] GetLine(float aLength, float aRadians)
        {
            PointF[] result = null;
            // The tail sticks out behind the centre by a ninth of the length. Example: a length of
            // 90 gives a tail of 10.
            float tailX = (float)((double)mCenterX - (double)(float)(aLength / 9.0 * Math.Sin(aRadians)));
            float tailY = (float)((double)mCenterY + (double)(float)(aLength / 9.0 * Math.Cos(aRadians)));
            float headX = (float)((double)mCenterX + (double)(float)(aLength * Math.Sin(aRadians)));
            float headY = (float)((double)mCenterY - (double)(float)(aLength * Math.Cos(aRadians)));
            PointF pointF = new PointF(tailX, tailY);
            PointF pointF2 = pointF;
            pointF = new PointF(headX, headY);
            PointF pointF7 = pointF;
            result = new PointF[2];
            result[0] = pointF2;
            result[1] = pointF7;
            return result;
        }

        private PointF[] GetPolygon(float aThickness, float aLength, float aRadians)
        {
            float dy, dx;
            PointF[] result = null;
            // The four points go around a kite: side, tail, other side, tip. Example at angle 0
            // with thickness 2: sides at (cx+4, cy) and (cx−4, cy), tail at (cx, cy+8), tip at
            // (cx, cy−length).
            dx = (float)(aThickness * 2.0 * Math.Sin(aRadians + Module1.Pi / 2.0));
            dy = (float)(aThickness * 2.0 * Math.Cos(aRadians + Module1.Pi / 2.0));
            PointF pointF = new PointF((float)((double)mCenterX + (double)dx), (float)((double)mCenterY - (double)dy));
            PointF pointF2 = pointF;
            dx = (float)(aThickness * 2.0 * Math.Sin(aRadians - Module1.Pi / 2.0));
            dy = (float)(aThickness * 2.0 * Math.Cos(aRadians - Module1.Pi / 2.0));
            pointF = new PointF((float)((double)mCenterX + (double)dx), (float)((double)mCenterY - (double)dy));
            PointF pointF3 = pointF;
            dx = (float)(aLength * Math.Sin(aRadians));
            dy = (float)(aLength * Math.Cos(aRadians));
            pointF = new PointF((float)((double)mCenterX + (double)dx), (float)((double)mCenterY - (double)dy));
            PointF pointF4 = pointF;
            dx = (float)(aThickness * 4.0 * Math.Sin(aRadians));
            dy = (float)(aThickness * 4.0 * Math.Cos(aRadians));
            pointF = new PointF((float)((double)mCenterX - (double)dx), (float)((double)mCenterY + (double)dy));
            PointF pointF5 = pointF;
            result = new PointF[4];
            result[0] = pointF2;
            result[1] = pointF5;
            result[2] = pointF3;
            result[3] = pointF4;
            return result;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resource = null;

            resource = new ComponentResourceManager(typeof(AnalogClockControl_t));
            this.SuspendLayout();
            resource.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "AnalogClockControl_t";
            Load += new EventHandler(HandleFormLoad);
            this.Resize += new EventHandler(HandleResize);
            this.Paint += new PaintEventHandler(HandlePaint);
            this.ResumeLayout(false);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Designer components are disposed before the base control, and the finally
                    // block makes sure the base disposal still runs.
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
