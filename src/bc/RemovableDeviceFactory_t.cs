/*
 * Collects removable media devices into a list that Devices() returns directly, so callers see and
 * can change it.
 */
namespace bc {
	using System.Collections.Generic;
	using NativeStd;
	using Native;

	class RemovableDeviceFactory_t {
		private List<Device_t> mDevices = new List<Device_t>();

		public RemovableDeviceFactory_t() {
		}
		public List<Device_t> Devices() {
			List<Device_t> result = mDevices;
			return result;
		}

		private unsafe void AddDataDevice(NativeHandleView aPhysicalDevice, bool aHasInvalidXML, NativeString* aParentDeviceId, gdx.UserDataTransferType_t aUserDataTransferType, NativeString* aUserDataLocation, NativeString* aSonarLocation) {
			Device_t device = null;
			// Each call wraps its arguments in a new MarineRemovableMedia_t and appends it, and
			// nothing here prevents duplicates.
			device = new MarineRemovableMedia_t(aPhysicalDevice, aHasInvalidXML, aParentDeviceId, aUserDataTransferType, aUserDataLocation, aSonarLocation);
			mDevices.Add(device);
		}
	}
}
